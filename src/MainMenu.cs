/*
 * Builds the main menu. Awake converts the screen corners to world units and derives the game-area
 * height left after an adPartHeightPx strip. It then scales and places two OFF/ON sprite button
 * pairs. Start sizes the immediate-mode GUI buttons and switches music from the "music"
 * preference. Each OnGUI call starts DisplayButtons, which draws four stacked buttons and loads a
 * scene or quits, with a click sound and a short wait when "sounds" is 1. Update swaps a sprite
 * pair while it is touched and opens its link if the touch ends over it.
 */
#pragma warning disable 618
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class MainMenu : MonoBehaviour
{
	private float buttonWidth;

	private float buttonHeight;

	private int spacing;

	private float scale;

	public GUIStyle singlePlayerStyle;

	public GUIStyle twoPlayerStyle;

	public GUIStyle howToPlayStyle;

	public GUIStyle optionsStyle;

	public GUIStyle exitStyle;

	private Vector3 screenLeftBottom;

	private Vector3 screenRightTop;

	private float screenHeightGlobal;

	private float screenGameHeightGlobal;

	private float spriteHeightGlobal;

	private float screenWidthGlobal;

	private float spriteWidthGlobal;

	private float screenGameHeightPx;

	private float borderHeightScale;

	private float borderWidthScale;

	private Sprite sprite;

	private int adScreenHeight;

	private float adPartHeightPx;

	private float spriteScale;

	public GameObject audioSource;

	public GameObject facebookButtonOFF;

	public GameObject facebookButtonON;

	public GameObject wwwButtonOFF;

	public GameObject wwwButtonON;

	private RaycastHit2D hit;

	/// <summary>
	/// These defaults are replaced later: Awake sets buttonHeight in world units for sprite
	/// scaling, and Start then overwrites it, buttonWidth and spacing in pixels for the GUI
	/// buttons.
	/// </summary>
	public MainMenu()
	{
		buttonWidth = 100f;
		buttonHeight = 110f;
		spacing = 50;
		scale = 0.1f;
	}

	public virtual void Awake()
	{
		// Integer arithmetic truncates this before it is stored, e.g. width 640 gives 32000/320 =
		// 100 px.
		adPartHeightPx = Screen.width * 50 / 320;
		screenLeftBottom = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
		screenRightTop = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		screenHeightGlobal = screenRightTop.y - screenLeftBottom.y;
		screenWidthGlobal = screenRightTop.x - screenLeftBottom.x;
		// Keeps the share of world height outside the strip, e.g. height 960 with a 100 px strip
		// keeps 860/960 of it.
		screenGameHeightGlobal = screenHeightGlobal * ((Screen.height - adPartHeightPx) / Screen.height);
		// Converts back to pixels, so this equals Screen.height minus the strip (860 in the
		// example).
		screenGameHeightPx = screenGameHeightGlobal / screenHeightGlobal * Screen.height;
		buttonHeight = 0.09f * screenHeightGlobal;
		// All four sprites get one scale, computed from this sprite's height alone.
		sprite = ((SpriteRenderer)facebookButtonON.GetComponent(typeof(SpriteRenderer))).sprite;
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
		// For example, a target of 0.9 world units and a sprite 1.8 units tall give a scale of
		// 0.5.
		spriteScale = buttonHeight / spriteHeightGlobal;
		// Transform properties return Vector3 copies, so each one is read, changed and assigned
		// back.
		Vector3 facebookOffScale = facebookButtonOFF.transform.localScale;
		facebookOffScale.x = spriteScale;
		facebookButtonOFF.transform.localScale = facebookOffScale;
		Vector3 facebookOffScale2 = facebookButtonOFF.transform.localScale;
		facebookOffScale2.y = spriteScale;
		facebookButtonOFF.transform.localScale = facebookOffScale2;
		Vector3 facebookOnScale = facebookButtonON.transform.localScale;
		facebookOnScale.x = spriteScale;
		facebookButtonON.transform.localScale = facebookOnScale;
		Vector3 facebookOnScale2 = facebookButtonON.transform.localScale;
		facebookOnScale2.y = spriteScale;
		facebookButtonON.transform.localScale = facebookOnScale2;
		// Positions are fractions of the world width and height measured from the world origin,
		// not from screenLeftBottom.
		Vector3 facebookOffPosition = facebookButtonOFF.transform.position;
		facebookOffPosition.x = screenWidthGlobal * 0.47f;
		facebookButtonOFF.transform.position = facebookOffPosition;
		Vector3 facebookOnPosition = facebookButtonON.transform.position;
		facebookOnPosition.x = screenWidthGlobal * 0.47f;
		facebookButtonON.transform.position = facebookOnPosition;
		Vector3 facebookOffPosition2 = facebookButtonOFF.transform.position;
		facebookOffPosition2.y = screenHeightGlobal * 0.48f;
		facebookButtonOFF.transform.position = facebookOffPosition2;
		Vector3 facebookOnPosition2 = facebookButtonON.transform.position;
		facebookOnPosition2.y = screenHeightGlobal * 0.48f;
		facebookButtonON.transform.position = facebookOnPosition2;
		// The OFF sprite shows at rest, and Update swaps in the ON sprite only while a touch is
		// down on it.
		facebookButtonOFF.renderer.enabled = true;
		facebookButtonON.renderer.enabled = false;
		Vector3 wwwOffScale = wwwButtonOFF.transform.localScale;
		wwwOffScale.x = spriteScale;
		wwwButtonOFF.transform.localScale = wwwOffScale;
		Vector3 wwwOffScale2 = wwwButtonOFF.transform.localScale;
		wwwOffScale2.y = spriteScale;
		wwwButtonOFF.transform.localScale = wwwOffScale2;
		Vector3 wwwOnScale = wwwButtonON.transform.localScale;
		wwwOnScale.x = spriteScale;
		wwwButtonON.transform.localScale = wwwOnScale;
		Vector3 wwwOnScale2 = wwwButtonON.transform.localScale;
		wwwOnScale2.y = spriteScale;
		wwwButtonON.transform.localScale = wwwOnScale2;
		Vector3 wwwOffPosition = wwwButtonOFF.transform.position;
		wwwOffPosition.x = screenWidthGlobal * 0.47f;
		wwwButtonOFF.transform.position = wwwOffPosition;
		Vector3 wwwOnPosition = wwwButtonON.transform.position;
		wwwOnPosition.x = screenWidthGlobal * 0.47f;
		wwwButtonON.transform.position = wwwOnPosition;
		Vector3 wwwOffPosition2 = wwwButtonOFF.transform.position;
		wwwOffPosition2.y = screenHeightGlobal * 0.38f;
		wwwButtonOFF.transform.position = wwwOffPosition2;
		Vector3 wwwOnPosition2 = wwwButtonON.transform.position;
		wwwOnPosition2.y = screenHeightGlobal * 0.38f;
		wwwButtonON.transform.position = wwwOnPosition2;
		wwwButtonOFF.renderer.enabled = true;
		wwwButtonON.renderer.enabled = false;
	}

	public virtual void Start()
	{
		// For example, height 960 gives 96 px, and a width of 96 × 3.32 = 318.72.
		buttonHeight = Screen.height * scale;
		buttonWidth = buttonHeight * 3.32f;
		// With the example numbers this is 96 + 860/100 = 104.6, truncated to 104 px between rows.
		spacing = (int)(buttonHeight + screenGameHeightPx / 100);
		// PlayerPrefs.GetInt returns 0 for a missing key, so music stays off until 1 has been
		// saved.
		if (PlayerPrefs.GetInt("music") == 1)
		{
			((AudioSource)audioSource.GetComponent(typeof(AudioSource))).enabled = true;
		}
		else
		{
			((AudioSource)audioSource.GetComponent(typeof(AudioSource))).enabled = false;
		}
	}

	/// <summary>
	/// The first segment runs inside StartCoroutine during OnGUI, so the GUI.Button checks happen
	/// in the GUI pass. The 0.2 s wait only delays the scene load or quit so the click can be
	/// heard.
	/// </summary>
	private IEnumerator DisplayButtons()
	{
		// The first row's top sits 44% down the game area (860 − 481.6 = 378.4 px), and each later
		// row adds spacing.
		if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, screenGameHeightPx - screenGameHeightPx * 0.56f, buttonWidth, buttonHeight), string.Empty, singlePlayerStyle))
		{
			if (PlayerPrefs.GetInt("sounds") == 1)
			{
				GetComponent<ClickSounds>().ClickSound();
				yield return new WaitForSeconds(0.2f);
			}
			Application.LoadLevel("SinglePlayerSettings");
		}
		if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, screenGameHeightPx - screenGameHeightPx * 0.56f + spacing, buttonWidth, buttonHeight), string.Empty, howToPlayStyle))
		{
			if (PlayerPrefs.GetInt("sounds") == 1)
			{
				GetComponent<ClickSounds>().ClickSound();
				yield return new WaitForSeconds(0.2f);
			}
			Application.LoadLevel("Rules");
		}
		if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, screenGameHeightPx - screenGameHeightPx * 0.56f + 2 * spacing, buttonWidth, buttonHeight), string.Empty, optionsStyle))
		{
			if (PlayerPrefs.GetInt("sounds") == 1)
			{
				GetComponent<ClickSounds>().ClickSound();
				yield return new WaitForSeconds(0.2f);
			}
			Application.LoadLevel("Options");
		}
		if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, screenGameHeightPx - screenGameHeightPx * 0.56f + 3 * spacing, buttonWidth, buttonHeight), string.Empty, exitStyle))
		{
			if (PlayerPrefs.GetInt("sounds") == 1)
			{
				GetComponent<ClickSounds>().ClickSound();
				yield return new WaitForSeconds(0.2f);
			}
			Application.Quit();
		}
	}

	public virtual void OnGUI()
	{
		// OnGUI can run several times per frame, and each call starts a new coroutine.
		StartCoroutine(DisplayButtons());
	}

	public virtual void Update()
	{

		// Only the first touch is read.
		if (Input.touchCount > 0)
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 point = new Vector2(worldPoint.x, worldPoint.y);
				// A zero-direction ray returns the collider under the point, if any.
				hit = Physics2D.Raycast(point, new Vector2(0, 0));
				// Only the OFF object's collider is tested; the ON object only changes what is
				// drawn.
				if (hit.collider == facebookButtonOFF.collider2D)
				{
					if (PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
					facebookButtonOFF.renderer.enabled = false;
					facebookButtonON.renderer.enabled = true;
				}
				if (hit.collider == wwwButtonOFF.collider2D)
				{
					if (PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
					wwwButtonOFF.renderer.enabled = false;
					wwwButtonON.renderer.enabled = true;
				}
			}

		// On release both pairs reset wherever the finger is, and a link opens only if the touch
		// ends over the button, so sliding off cancels it.
		if (Input.touchCount > 0)
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 point = new Vector2(worldPoint.x, worldPoint.y);
				hit = Physics2D.Raycast(point, new Vector2(0, 0));

				facebookButtonOFF.renderer.enabled = true;
				facebookButtonON.renderer.enabled = false;
				if (hit.collider == facebookButtonOFF.collider2D)
					Application.OpenURL("http://www.facebook.com/pages/Example-Games/100000000000000");

				wwwButtonOFF.renderer.enabled = true;
				wwwButtonON.renderer.enabled = false;
				if (hit.collider == wwwButtonOFF.collider2D)
					Application.OpenURL("http://www.examplegames.example");
			}
	}

	public virtual void Main()
	{
	}
}
