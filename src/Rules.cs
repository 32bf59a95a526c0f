/*
 * Sizes a tall rules sprite to the screen width and lets the player scroll it vertically by touch,
 * with a short coasting motion after release. Awake derives world-space sizes from the camera and
 * scales the rules sprite and a two-state back button; Update reads only the first touch. The drag
 * and the coasting steps share touchDeltaPosition, and endOfMove hands control from the drag to
 * the coasting once the touch ends. A tap released on the button, or the Escape key, loads the
 * MainMenu scene.
 */
using UnityEngine;


[System.Serializable]
public class Rules : MonoBehaviour
{
	private float scale;
	private Vector3 screenLeftBottom;
	private Vector3 screenRightTop;
	private float screenWidthGlobal;
	private float screenHeightGlobal;
	private Sprite sprite;
	private float spriteWidthGlobal;
	private float frameWidthScale;
	public GameObject rules;
	private float touchDeltaPosition;
	private bool endOfMove;
	private float dragSpeed;
	private float endSpeed;
	private float startPositionY;
	private float stopPositionY;
	private float scorePartHeightGlobal;
	private float adPartHeightGlobal;
	private float scoreRatio;
	private float adPartHeightPx;
	public GameObject backButtonOFF;
	public GameObject backButtonON;
	private float spriteScale;
	private float buttonWidth;
	private float buttonHeight;
	private float spriteHeightGlobal;
	private float screenGameHeightGlobal;
	private float screenGameHeightPx;
	private RaycastHit2D hit;
	public GameObject audioSource;
	
	
	/// <summary>
	/// Starting values; startPositionY is replaced in Awake by a value derived from the scaled
	/// sprite height.
	/// </summary>
	public Rules ()
	{
		this.scale = 1.15f;		
		this.dragSpeed = 20f;
		this.endSpeed = 2f;
		this.startPositionY = 23;
		this.stopPositionY = 5.15f;
		this.scoreRatio = 0.1f;
	}
	
	void Awake ()
	{
		// The ad strip is 50 px per 320 px of screen width, and the integer division truncates:
		// 640 px wide gives 100 px.
		adPartHeightPx = Screen.width * 50 / 320;
		
		screenLeftBottom = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0));
		screenRightTop = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0));	
		
		screenWidthGlobal = screenRightTop.x - screenLeftBottom.x;
		screenHeightGlobal = screenRightTop.y - screenLeftBottom.y;
		// The fraction is float because adPartHeightPx is float. For 960 px high with a 100 px
		// strip, the game area is 860/960 of the world height.
		screenGameHeightGlobal = screenHeightGlobal * ((Screen.height - adPartHeightPx) / Screen.height);
		screenGameHeightPx = (screenGameHeightGlobal / screenHeightGlobal) * Screen.height;
		
		sprite = ((SpriteRenderer)rules.GetComponent (typeof(SpriteRenderer))).sprite;//получение указателя на спрайт
		
		//Взависимости от размера окна будут подобраны коэффициенты масштабирования;
		
		spriteWidthGlobal=sprite.bounds.max.x-sprite.bounds.min.x;
		// One factor is used for both axes, so the sprite fills the screen width and keeps its
		// aspect ratio.
		frameWidthScale=screenWidthGlobal/spriteWidthGlobal;
		Vector3 rulesScale = rules.transform.localScale;
		rulesScale.x=frameWidthScale;
		rulesScale.y=frameWidthScale;
		rules.transform.localScale = rulesScale;
		Vector3 rulesPosition = rules.transform.position;
		rulesPosition.y=this.stopPositionY;
		rules.transform.position = rulesPosition;
		
		spriteHeightGlobal = (sprite.bounds.max.y - sprite.bounds.min.y) * frameWidthScale;
		// The upper scroll limit grows with the scaled sprite height, so longer rules can be
		// scrolled further.
		this.startPositionY = spriteHeightGlobal - this.stopPositionY + 2;
		
		adPartHeightGlobal = adPartHeightPx * screenHeightGlobal / Screen.height;
		scorePartHeightGlobal = screenHeightGlobal * scoreRatio;
		
		// Button size in pixels is 10% of the game-area height times scale: 860 px gives about
		// 98.9 px. The next line turns that into world units through the world-per-pixel width
		// ratio.
		this.buttonWidth = this.screenGameHeightPx * 0.1f * this.scale;
		this.buttonWidth = (this.screenWidthGlobal * buttonWidth) / Screen.width;
		this.buttonHeight = this.buttonWidth;	
		
		// The sprite and spriteHeightGlobal fields are reused here for the button, so the rules
		// values are gone after this point.
		this.sprite = ((SpriteRenderer)backButtonOFF.GetComponent (typeof(SpriteRenderer))).sprite;
		this.spriteHeightGlobal = this.sprite.bounds.max.y - this.sprite.bounds.min.y;//получаем высоту спрайта
		this.spriteScale = (this.buttonHeight) / this.spriteHeightGlobal;
		Vector3 backButtonOFFScale = this.backButtonOFF.transform.localScale;
		backButtonOFFScale.x = this.spriteScale;
		backButtonOFFScale.y = this.spriteScale;
		this.backButtonOFF.transform.localScale = backButtonOFFScale;
		Vector3 backButtonONScale = this.backButtonON.transform.localScale;
		backButtonONScale.x = this.spriteScale;
		backButtonONScale.y = this.spriteScale;
		this.backButtonON.transform.localScale = backButtonONScale;
		// Both button images share one position and scale, so switching their renderers swaps the
		// pressed and released looks in place.
		this.backButtonOFF.transform.position = new Vector3 (0, -(screenGameHeightGlobal/2) + 1.5f*adPartHeightGlobal, -5);
		this.backButtonON.transform.position = new Vector3 (0, -(screenGameHeightGlobal/2) + 1.5f*adPartHeightGlobal, -5);
		
		//при загрузке меню кнопка будет в отожатом положении
		this.backButtonOFF.renderer.enabled = true;
		this.backButtonON.renderer.enabled = false;
	}
	
	void Start ()
	{
		// AudioSource stays on only when the stored "music" preference is exactly 1; a missing key
		// reads as 0.
		if (PlayerPrefs.GetInt ("music") == 1) this.audioSource.GetComponent <AudioSource> ().enabled = true;
		else this.audioSource.GetComponent <AudioSource> ().enabled = false;
	}
	
	void Update ()
	{
		if (Input.touchCount > 0)
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				Vector3 wp = Camera.main.ScreenToWorldPoint ((Vector3)Input.GetTouch (0).position);
				Vector2 touchPos = new Vector2 (wp.x, wp.y);
				// A raycast with a zero direction only tests what lies under the touch point.
				hit = Physics2D.Raycast (touchPos, new Vector2 (0, 0));
				if (hit.collider == backButtonOFF.collider2D) {
					//affecting sounds
					if (PlayerPrefs.GetInt ("sounds") == 1)
						GetComponent<ClickSounds>().ClickSound ();
					this.backButtonOFF.renderer.enabled = false;
					this.backButtonON.renderer.enabled = true;
				}
			}
		
		if (Input.touchCount > 0)
			if (Input.GetTouch (0).phase == TouchPhase.Moved) {
				touchDeltaPosition = Input.GetTouch (0).deltaPosition.y;
				// A move is applied only if the new y stays strictly between stopPositionY and
				// startPositionY. The drag speed of 20 turns 40 px of finger movement into 2 world
				// units.
				if (rules.transform.position.y + touchDeltaPosition / dragSpeed > stopPositionY)
				if (rules.transform.position.y + touchDeltaPosition / dragSpeed < startPositionY)
				rules.transform.position = rules.transform.position + (Vector3)new Vector2 (0, touchDeltaPosition / dragSpeed);
			}
		
		if (Input.touchCount > 0)
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				//back button functionality
				this.backButtonOFF.renderer.enabled = true;
				// The released image comes back on every touch end, whether or not the touch was
				// on the button.
				this.backButtonON.renderer.enabled = false;
				Vector3 wp = Camera.main.ScreenToWorldPoint ((Vector3)Input.GetTouch (0).position);
				Vector2 touchPos = new Vector2 (wp.x, wp.y);
				hit = Physics2D.Raycast (touchPos, new Vector2 (0, 0));
				if (hit.collider == backButtonOFF.collider2D)			
				Application.LoadLevel ("MainMenu");
				// Set on every touch end, which starts the coasting below from the last drag
				// delta.
				endOfMove = true;
			}	
		
		if (endOfMove == true) {
			// The delta moves toward zero by endSpeed each frame. From 7 it goes 5, 3, 1, moving
			// 0.25, 0.15 and 0.05 units, then stops because 1 < 1.1.
			if (touchDeltaPosition > 0)
				touchDeltaPosition -= endSpeed;
			else
				touchDeltaPosition += endSpeed;
			if (rules.transform.position.y + touchDeltaPosition / dragSpeed > stopPositionY
				&& rules.transform.position.y + touchDeltaPosition / dragSpeed < startPositionY) {
				rules.transform.position = rules.transform.position + (Vector3)new Vector2 (0, touchDeltaPosition / dragSpeed);
				if (Mathf.Abs (touchDeltaPosition) < 1.1f)
				endOfMove = false;
			} else {
				// If the next step would pass a limit, the sprite snaps to that limit and the
				// coasting ends.
				Vector3 rulesPosition = rules.transform.position;
				if (touchDeltaPosition / dragSpeed > 0)
				rulesPosition.y = this.startPositionY;
				else
				rulesPosition.y = this.stopPositionY;
				rules.transform.position = rulesPosition;
				endOfMove = false;
			}
		}
		
		//back button functionality
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.LoadLevel ("MainMenu");		
	}
}
