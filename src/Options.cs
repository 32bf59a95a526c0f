/*
 * Lays out and runs an options screen. Awake sizes and places the back, save, music, sounds and
 * beltatra buttons and two GUIText labels from the screen and camera size, then shows each toggle
 * in the state stored in PlayerPrefs. Each button is a pair of objects, OFF and ON, and one of the
 * two renderers is shown at a time. Update hit-tests the first touch: a press shows the pressed
 * sprite or flips the "music" or "sounds" pref, and a release acts on back, save or beltatra.
 * Awake records the starting prefs so that back can write them back.
 */
using UnityEngine;

[System.Serializable] 
public class Options : MonoBehaviour {
	
	/// <summary>
	/// Multiplier on the button size; with it a button side is 11.5 percent of the game area
	/// height.
	/// </summary>
	private float		scale					=	1.15f;

	private float		buttonWidth;
	private float		buttonHeight;
	
	private Vector3		screenLeftBottom;
	private Vector3		screenRightTop;
	private float		screenHeightGlobal;
	private float		screenWidthGlobal;
	private float		screenGameHeightGlobal;

	/// <summary>
	/// Height in pixels of a strip kept for ads, equal to 50/320 of the screen width.
	/// </summary>
	private float		adPartHeightPx;
	private float		screenGameHeightPx;
	
	private float		verticalPercent1		=	1;
	private float		verticalPercent2		=	12;
	private float		horizontalPercent1		=	3;
	private float		horizontalPercent2		=	1;
	
	private float		verticalSpacing1;
	private float		verticalSpacing2;
	private float		horizontalSpacing1;
	private float		horizontalSpacing2;
	
	private Sprite		sprite;
	private float		spriteScale;
	private float		spriteHeightGlobal;
	
	public 	GameObject	backButtonOFF;
	public	GameObject	backButtonON;
	
	public 	GameObject	saveButtonOFF;
	public	GameObject	saveButtonON;
	
	public 	GameObject	musicButtonOFF;
	public	GameObject	musicButtonON;
	
	public 	GameObject	soundsButtonOFF;
	public	GameObject	soundsButtonON;
	
	public 	GameObject	beltatraButtonOFF;
	public	GameObject	beltatraButtonON;
	
	private float		scorePartHeightGlobal;
	private float		adPartHeightGlobal;
	private float		scoreRatio			=	0.1f; 	
	
	private RaycastHit2D	hit;
	
	public	GUIText		musicText;
	public	GUIText		soundsText;
	
	private bool		wasChanged;
	
	/// <summary>
	/// Pref values read at the end of Awake; the back button writes them back, so only save or
	/// Escape keeps toggles made on this screen.
	/// </summary>
	private int			musicStart;
	private int			soundsStart;
	
	public	GameObject	audioSource;
	
	/// <summary>
	/// Each helper changes one axis; position and localScale are structs, so a copy is edited and
	/// then assigned back.
	/// </summary>
	private static void SetPositionX(Transform target, float value)
	{
		Vector3 position	=	target.position;
		position.x			=	value;
		target.position		=	position;
	}
	
	private static void SetPositionY(Transform target, float value)
	{
		Vector3 position	=	target.position;
		position.y			=	value;
		target.position		=	position;
	}
	
	private static void SetScaleX(Transform target, float value)
	{
		Vector3 localScale	=	target.localScale;
		localScale.x		=	value;
		target.localScale	=	localScale;
	}
	
	private static void SetScaleY(Transform target, float value)
	{
		Vector3 localScale	=	target.localScale;
		localScale.y		=	value;
		target.localScale	=	localScale;
	}
	
	public void Awake()
	{
		// Screen.width is an int, so the division truncates: width 640 gives 100 px, and width 330
		// gives 51 (16500/320 = 51.56).
		adPartHeightPx			=	Screen.width*50/320;

		// World coordinates of the bottom-left and top-right corners of the view; their difference
		// is the visible world size.
		screenLeftBottom		=	Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0.0f));
		screenRightTop			=	Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

		screenHeightGlobal		=	screenRightTop.y - screenLeftBottom.y;
		screenWidthGlobal		=	screenRightTop.x - screenLeftBottom.x;
		
		// adPartHeightPx is a float, so this ratio is not truncated: height 1000 with a 100 px
		// strip gives 0.9, and screenGameHeightPx comes back to 900.
		screenGameHeightGlobal	=	screenHeightGlobal * ((Screen.height-adPartHeightPx) / Screen.height);
		screenGameHeightPx		=	screenGameHeightGlobal / screenHeightGlobal * Screen.height;
		
		adPartHeightGlobal		=	(adPartHeightPx) * screenHeightGlobal / (Screen.height);
		scorePartHeightGlobal	=	screenHeightGlobal * scoreRatio;
		
		verticalSpacing1		=	verticalPercent1/100f * Screen.height;
		verticalSpacing2		=	verticalPercent2/100f * Screen.height;
		
		horizontalSpacing1		=	horizontalPercent1/100f * Screen.height;
		horizontalSpacing2		=	horizontalPercent2/100f * Screen.height;
		
		// Button side in pixels, used first for font sizing: a 900 px game height gives 900 * 0.1
		// * 1.15 = 103.5 px, so the labels get font size 82.
		buttonWidth 			= 	screenGameHeightPx * 0.1f * scale;
		
		musicText.guiText.fontSize						=	(int)(buttonWidth*0.8f);
		soundsText.guiText.fontSize						=	(int)(buttonWidth*0.8f);
		
		// GUIText positions are in viewport units from 0 to 1, so these lines set the labels to
		// half the screen width and to 70 and 57 percent of its height.
		SetPositionX(musicText.transform, 0.5f);
		SetPositionX(soundsText.transform, 0.5f);
		
		SetPositionY(musicText.transform, 0.7f);
		SetPositionY(soundsText.transform, 0.57f);
		
		
		// From here buttonWidth is in world units: on a 640 px wide screen, 103.5 px becomes
		// 103.5/640 of the world width.
		buttonWidth 			= 	screenWidthGlobal * buttonWidth / Screen.width;
		
		buttonHeight			=	buttonWidth;
		
		// This scale makes the save sprite's world height equal buttonHeight. The same factor is
		// applied to back, save, music and sounds, so they come out the same size only if their
		// sprites share that height.
		sprite = (saveButtonON.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite;
		spriteHeightGlobal		=	sprite.bounds.max.y - sprite.bounds.min.y;
		spriteScale				=	buttonHeight / spriteHeightGlobal;
		
		SetScaleX(backButtonOFF.transform, spriteScale);
		SetScaleY(backButtonOFF.transform, spriteScale);
		
		SetScaleX(backButtonON.transform, spriteScale);
		SetScaleY(backButtonON.transform, spriteScale);
		
		SetScaleX(saveButtonOFF.transform, spriteScale);
		SetScaleY(saveButtonOFF.transform, spriteScale);
		
		SetScaleX(saveButtonON.transform, spriteScale);
		SetScaleY(saveButtonON.transform, spriteScale);
		
		SetPositionX(backButtonOFF.transform, -1.5f * buttonWidth);
		SetPositionX(backButtonON.transform, -1.5f * buttonWidth);
		
		SetPositionX(saveButtonOFF.transform, 1.5f * buttonWidth);
		SetPositionX(saveButtonON.transform, 1.5f * buttonWidth);
		
		// Back and save sit 1.5 ad-strip heights above the bottom of the game area, provided the
		// camera is centred on the world origin.
		SetPositionY(backButtonOFF.transform, -(screenGameHeightGlobal/2) + 1.5f * adPartHeightGlobal);
		SetPositionY(backButtonON.transform, -(screenGameHeightGlobal/2) + 1.5f * adPartHeightGlobal);
		
		SetPositionY(saveButtonOFF.transform, -(screenGameHeightGlobal/2) + 1.5f * adPartHeightGlobal);
		SetPositionY(saveButtonON.transform, -(screenGameHeightGlobal/2) + 1.5f * adPartHeightGlobal);
		
		// Buttons start unpressed, with OFF shown and ON hidden.
		saveButtonOFF.renderer.enabled				=	true;
		saveButtonON.renderer.enabled				=	false;
		
		backButtonOFF.renderer.enabled				=	true;
		backButtonON.renderer.enabled				=	false;
		
		SetScaleX(musicButtonOFF.transform, spriteScale);
		SetScaleY(musicButtonOFF.transform, spriteScale);
		
		SetScaleX(musicButtonON.transform, spriteScale);
		SetScaleY(musicButtonON.transform, spriteScale);
		
		SetScaleX(soundsButtonOFF.transform, spriteScale);
		SetScaleY(soundsButtonOFF.transform, spriteScale);
		
		SetScaleX(soundsButtonON.transform, spriteScale);
		SetScaleY(soundsButtonON.transform, spriteScale);
		
		SetPositionY(musicButtonOFF.transform, screenHeightGlobal*0.2f);
		SetPositionY(musicButtonON.transform, screenHeightGlobal*0.2f);
		
		SetPositionY(soundsButtonOFF.transform, screenHeightGlobal*0.07f);
		SetPositionY(soundsButtonON.transform, screenHeightGlobal*0.07f);
		
		
		SetPositionX(musicButtonOFF.transform, screenWidthGlobal*0.05f);
		SetPositionX(musicButtonON.transform, screenWidthGlobal*0.05f);
		
		SetPositionX(soundsButtonOFF.transform, screenWidthGlobal*0.05f);
		SetPositionX(soundsButtonON.transform, screenWidthGlobal*0.05f);
		
		// The default shows ON. The PlayerPrefs checks below override this for stored values 0 and
		// 1, and any other value leaves ON shown.
		musicButtonOFF.renderer.enabled				=	false;
		musicButtonON.renderer.enabled				=	true;
		
		soundsButtonOFF.renderer.enabled			=	false;
		soundsButtonON.renderer.enabled				=	true;
		
		// The beltatra button is sized 1.5 times the other buttons, using the height of its own
		// sprite.
		buttonHeight	*=	1.5f;
		
		sprite 											= 	(beltatraButtonON.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite;
		spriteHeightGlobal								=	sprite.bounds.max.y - sprite.bounds.min.y;
		spriteScale										=	buttonHeight / spriteHeightGlobal;
		
		SetScaleX(beltatraButtonOFF.transform, spriteScale);
		SetScaleY(beltatraButtonOFF.transform, spriteScale);
		
		SetScaleX(beltatraButtonON.transform, spriteScale);
		SetScaleY(beltatraButtonON.transform, spriteScale);
		
		SetPositionX(beltatraButtonOFF.transform, 0);
		SetPositionX(beltatraButtonON.transform, 0);
		
		SetPositionY(beltatraButtonOFF.transform, -screenHeightGlobal*0.1f);
		SetPositionY(beltatraButtonON.transform, -screenHeightGlobal*0.1f);
		
		beltatraButtonOFF.renderer.enabled					=	true;
		beltatraButtonON.renderer.enabled					=	false;
		
		// GetInt returns 0 for a missing key, so a first run shows music and sounds as OFF.
		if(PlayerPrefs.GetInt ("music")==0)
		{
			musicButtonOFF.renderer.enabled				=	true;
			musicButtonON.renderer.enabled				=	false;
		}
		if(PlayerPrefs.GetInt ("music")==1)
		{
			musicButtonOFF.renderer.enabled				=	false;
			musicButtonON.renderer.enabled				=	true;
		}
		if(PlayerPrefs.GetInt ("sounds")==0)
		{
			soundsButtonOFF.renderer.enabled			=	true;
			soundsButtonON.renderer.enabled				=	false;
		}
		if(PlayerPrefs.GetInt ("sounds")==1)
		{
			soundsButtonOFF.renderer.enabled			=	false;
			soundsButtonON.renderer.enabled				=	true;
		}
	
		
		musicStart				=	PlayerPrefs.GetInt ("music");
		soundsStart				=	PlayerPrefs.GetInt ("sounds");
	}
	
	public void Start ()
	{
		// The AudioSource is switched once here from the "music" pref; Update changes only the
		// pref and the sprites.
		if(PlayerPrefs.GetInt("music") == 1)
		(audioSource.GetComponent(typeof(AudioSource)) as AudioSource).enabled	= true;
		else
		(audioSource.GetComponent(typeof(AudioSource)) as AudioSource).enabled	= false;
	
		
	}
	
	public void Update()
	{
		// Only the first touch is handled. A raycast with a zero direction returns the 2D collider
		// under the touch point, and hit.collider is null when there is none.
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Vector3 clickPos				=	Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				
				Vector2 ray						=	new Vector2(clickPos.x, clickPos.y);
				hit								=	Physics2D.Raycast(ray, new Vector2(0, 0));
				
				// On a press the button swaps to its ON sprite and clicks if sounds are on; the
				// action waits for the release.
				if(hit.collider==backButtonOFF.collider2D)
				{
					if(PlayerPrefs.GetInt("sounds") == 1)
					GetComponent<ClickSounds>().ClickSound();
					
					backButtonOFF.renderer.enabled	= false;
					backButtonON.renderer.enabled	= true;
				}
				if(hit.collider==saveButtonOFF.collider2D)
				{
					if(PlayerPrefs.GetInt("sounds") == 1)
					GetComponent<ClickSounds>().ClickSound();
					
					saveButtonOFF.renderer.enabled	= false;
					saveButtonON.renderer.enabled	= true;
				}
				if(hit.collider==beltatraButtonOFF.collider2D)
				{
					if(PlayerPrefs.GetInt("sounds") == 1)
					GetComponent<ClickSounds>().ClickSound();
					
					beltatraButtonOFF.renderer.enabled	= false;
					beltatraButtonON.renderer.enabled	= true;
				}
				if(hit.collider==musicButtonOFF.collider2D)
				{
					if(PlayerPrefs.GetInt("sounds") == 1)
					GetComponent<ClickSounds>().ClickSound();
					
					// The two ifs need this flag because the second one runs after the first. For
					// music 1, the first if sets it to 0 and marks wasChanged, so the second is
					// skipped. For music 0, only the second runs and sets it to 1.
					wasChanged						=	false;
					if(PlayerPrefs.GetInt("music") == 1)
					{
						PlayerPrefs.SetInt("music", 0);
						musicButtonOFF.renderer.enabled				=	true;
						musicButtonON.renderer.enabled				=	false;
						
						wasChanged									=	true;
					}
				
					if(PlayerPrefs.GetInt("music") == 0 && wasChanged == false)
					{
						PlayerPrefs.SetInt("music", 1);
						
						musicButtonOFF.renderer.enabled				=	false;
						musicButtonON.renderer.enabled				=	true;
					}
				}
				if(hit.collider==soundsButtonOFF.collider2D)
				{
					// The click checks the sounds pref before the toggle, so turning sounds off
					// still clicks and turning them on is silent.
					if(PlayerPrefs.GetInt("sounds") == 1)
					GetComponent<ClickSounds>().ClickSound();
					
					wasChanged						=	false;
					if(PlayerPrefs.GetInt("sounds") == 1)
					{
						PlayerPrefs.SetInt("sounds", 0);
						
						soundsButtonOFF.renderer.enabled			=	true;
						soundsButtonON.renderer.enabled				=	false;
						
						wasChanged									=	true;
					}
				
					if(PlayerPrefs.GetInt("sounds") == 0 && wasChanged == false)
					{
						PlayerPrefs.SetInt("sounds", 1);
						
						soundsButtonOFF.renderer.enabled			=	false;
						soundsButtonON.renderer.enabled				=	true;
					}
				}
			}
		}
		if(Input.touchCount>0)
		{
			// The release is hit-tested again at the point where the finger lifts.
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				Vector3 clickPos				=	Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				
				Vector2 ray						=	new Vector2(clickPos.x, clickPos.y);
				hit								=	Physics2D.Raycast(ray, new Vector2(0, 0));

				
				if(hit.collider==backButtonOFF.collider2D)
				{
					backButtonOFF.renderer.enabled	= true;
					backButtonON.renderer.enabled	= false;
					
					// Execution continues after LoadLevel, so the two SetInt calls below still run
					// and undo any music or sounds changes made on this screen.
					Application.LoadLevel("MainMenu");
					
					PlayerPrefs.SetInt("music", musicStart);
					PlayerPrefs.SetInt("sounds", soundsStart);
				}
				
				// Any release that is not on back resets its sprite, which covers presses that
				// ended elsewhere.
				if(hit.collider!=backButtonOFF.collider2D)
				{
					backButtonOFF.renderer.enabled	= true;
					backButtonON.renderer.enabled	= false;
				}
				
				if(hit.collider==saveButtonOFF.collider2D)
				{
					saveButtonOFF.renderer.enabled	= true;
					saveButtonON.renderer.enabled	= false;
					
					// Save leaves the prefs as toggled, since each tap on music or sounds writes
					// them at once.
					Application.LoadLevel("MainMenu");
				}
				
				if(hit.collider!=saveButtonOFF.collider2D)
				{
					saveButtonOFF.renderer.enabled	= true;
					saveButtonON.renderer.enabled	= false;
				}
				
				// Only a release over the same button acts; a press that ends elsewhere only
				// puts back the OFF sprite.
				if(hit.collider==beltatraButtonOFF.collider2D)
				{						
					beltatraButtonOFF.renderer.enabled	= true;
					beltatraButtonON.renderer.enabled	= false;
					
					Application.OpenURL("http://games.example/apps/");
				}
				
				if(hit.collider!=beltatraButtonOFF.collider2D)
				{
					beltatraButtonOFF.renderer.enabled	= true;
					beltatraButtonON.renderer.enabled	= false;
				}
			}
		}
		
		// Escape returns to the menu without the restore that back does, so any toggles made on
		// this screen remain.
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("MainMenu");
	}
}
