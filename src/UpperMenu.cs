/*
 * Lays out and animates a slide-down in-game menu for a Unity 2D scene. Awake measures the
 * camera's visible world area and reserves a score strip (10% of the height) and a 50-pixel ad
 * strip. It then sizes and places the menu texture, frame, pull tab and three buttons, each of
 * which has an OFF and an ON sprite. Update reads the first touch: tapping the tab slides the menu
 * down or back up, and a button shows its ON sprite when the touch begins, then loads a scene or
 * quits when the touch ends. The slide state is shared through flags on a GameEngine found via
 * anotherGameObject.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UpperMenu : MonoBehaviour
{
    /// <summary>
    /// Object that carries the GameEngine component which Main looks up into ge.
    /// </summary>
    public GameObject anotherGameObject;
	/// <summary>
	/// Update reads and writes this engine's flags on every frame, so it must be assigned before
	/// Update uses it.
	/// </summary>
	private GameEngine ge;
	
	public GameObject upperMenuTexture;
	public GameObject upperMenuTab;
	public GameObject upperMenuFrame;

	private Vector3 screenLeftBottom;
	private Vector3 screenRightTop;
	private float screenHeightGlobal;
	private float screenWidthGlobal;
	
	private float gamePartHeightGlobal;
	
	private Sprite sprite;
	private float spriteHeightGlobal;
	private float spriteWidthGlobal;
	
	private float frameHeightScale;
	private float frameWidthScale;
	
	/// <summary>
	/// Share of the visible world height given to the score strip at the top.
	/// </summary>
	private float scoreRatio = 0.1f;
	private float scorePartHeightGlobal;
	
	/// <summary>
	/// Height of the ad strip in screen pixels, converted to world units in Awake.
	/// </summary>
	private float adPartHeightPx = 50;
	private float adPartHeightGlobal;
	
	/// <summary>
	/// Tab width as a share of the screen width.
	/// </summary>
	private float tabScale = 0.2f;
	
	private GameObject focusTab;
	
	/// <summary>
	/// Kept as a field so the touch-end branch in a later frame checks the collider that was hit
	/// when the touch began.
	/// </summary>
	private RaycastHit2D hit;
	private bool openMenu;
	private bool closeMenu;
	/// <summary>
	/// Resting y of the closed menu; the tab must sit at this y for a tap or Escape to open it.
	/// </summary>
	private float startPosition;
	private float stopPosition;
	/// <summary>
	/// World units moved per frame while sliding, so the slide speed depends on the frame rate.
	/// </summary>
	private float verticalChange = 0.6f;

	public GameObject newGameButtonOFF;
	public GameObject newGameButtonON;
	public GameObject mainMenuButtonOFF;
	public GameObject mainMenuButtonON;
	public GameObject exitButtonOFF;
	public GameObject exitButtonON;
	
	private float buttonHeight;
	private float buttonWidth;
	private float spacing;
	private float buttonStartPosition;
	
	void Awake ()
	{
		// Corners of the visible area in world units; every size and position below is derived
		// from them.
		screenLeftBottom = Camera.main.ScreenToWorldPoint (new Vector3(0,0,0));
		screenRightTop = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0));
		
		screenWidthGlobal = screenRightTop.x - screenLeftBottom.x;
		screenHeightGlobal = screenRightTop.y - screenLeftBottom.y;
		
		// Pixel height to world height: with a 10-unit-tall view on an 800 px screen, 50 px gives
		// 0.625 units.
		adPartHeightGlobal = adPartHeightPx*screenHeightGlobal/Screen.height;
		
		scorePartHeightGlobal = screenHeightGlobal*scoreRatio;
		
		// Continuing the example, 10 − (1 + 0.625) leaves 8.375 units for the game.
		gamePartHeightGlobal = screenHeightGlobal - (scorePartHeightGlobal+adPartHeightGlobal);
		
		Vector3 transformTranslation = transform.position;
		transformTranslation.y = screenRightTop.y-scorePartHeightGlobal;
		transform.position = transformTranslation;
		
		sprite = ((SpriteRenderer)upperMenuTexture.GetComponent(typeof(SpriteRenderer))).sprite;
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
		// Scale that makes the sprite span half the screen height; a 2-unit sprite on a 10-unit
		// view gets 2.5.
		frameHeightScale = screenHeightGlobal/2/spriteHeightGlobal;
		
		Vector3 frameLocalScale = upperMenuTexture.transform.localScale;
		frameLocalScale.y = frameHeightScale;
		upperMenuTexture.transform.localScale = frameLocalScale;
			
		Vector3 frameLocalScaleX = upperMenuTexture.transform.localScale;
		// X reuses the height scale so the texture keeps its aspect ratio instead of filling the
		// width.
		frameLocalScaleX.x = frameHeightScale;
		upperMenuTexture.transform.localScale = frameLocalScaleX;

		Vector3 v3UpperMenuTexture = upperMenuTexture.transform.position;
		v3UpperMenuTexture.x = 0;
		upperMenuTexture.transform.position = v3UpperMenuTexture;
		
		Vector3 v3UpperMenuTexture2 = upperMenuTexture.transform.position;
		v3UpperMenuTexture2.y = screenRightTop.y-scorePartHeightGlobal;
		upperMenuTexture.transform.position = v3UpperMenuTexture2;
		
		sprite = ((SpriteRenderer)upperMenuFrame.GetComponent(typeof(SpriteRenderer))).sprite;
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
		frameHeightScale = screenHeightGlobal/2/spriteHeightGlobal;
		
		Vector3 frameLocalScaleFrame = upperMenuFrame.transform.localScale;
		frameLocalScaleFrame.y = frameHeightScale;
		upperMenuFrame.transform.localScale = frameLocalScaleFrame;
			
		spriteWidthGlobal = sprite.bounds.max.x - sprite.bounds.min.x;
		// Unlike the texture, the frame is stretched to the full screen width independently of its
		// height.
		frameWidthScale = screenWidthGlobal/spriteWidthGlobal;
			
		Vector3 frameLocalScaleFrameX = upperMenuFrame.transform.localScale;
		frameLocalScaleFrameX.x = frameWidthScale;
		upperMenuFrame.transform.localScale = frameLocalScaleFrameX;

		Vector3 v3UpperMenuTextureFrame = upperMenuFrame.transform.position;
		v3UpperMenuTextureFrame.x = 0;
		upperMenuFrame.transform.position = v3UpperMenuTextureFrame;
		
		Vector3 v3UpperMenuTexture2Frame = upperMenuFrame.transform.position;
		v3UpperMenuTexture2Frame.y = screenRightTop.y-scorePartHeightGlobal;
		upperMenuFrame.transform.position = v3UpperMenuTexture2Frame;
		
		// Half the screen width in world units; with 480×800 px and a 10-unit height, the width is
		// 3 and the height 0.9.
		buttonWidth = Screen.width *0.5f * screenHeightGlobal/Screen.height;
		buttonHeight = buttonWidth * 0.3f; 
		spacing = screenHeightGlobal*0.01f;
		buttonStartPosition = screenRightTop.y - scorePartHeightGlobal;

		Vector3 v3NGOFF = newGameButtonOFF.transform.position;
		// spriteHeightGlobal × frameHeightScale still holds the frame's height (half the screen),
		// so the buttons sit 30%, 20% and 10% of the screen height above the start line. This
		// placement must run before those two fields are overwritten for the button sprites.
		v3NGOFF.y = buttonStartPosition + spriteHeightGlobal*frameHeightScale*0.6f;
		newGameButtonOFF.transform.position = v3NGOFF;
		
		Vector3 v3NGOFFX = newGameButtonOFF.transform.position;
		v3NGOFFX.x = 0;
		newGameButtonOFF.transform.position = v3NGOFFX;

		Vector3 v3MMOFF = mainMenuButtonOFF.transform.position;
		v3MMOFF.y = buttonStartPosition + spriteHeightGlobal*frameHeightScale*0.4f;
		mainMenuButtonOFF.transform.position = v3MMOFF;
			
		Vector3 v3MMOFFX = mainMenuButtonOFF.transform.position;
		v3MMOFFX.x = 0;
		mainMenuButtonOFF.transform.position = v3MMOFFX;
		
		Vector3 v3EOFF = exitButtonOFF.transform.position;
		v3EOFF.y = buttonStartPosition + spriteHeightGlobal*frameHeightScale*0.2f;
		exitButtonOFF.transform.position = v3EOFF;
			
		Vector3 v3EOFFX = exitButtonOFF.transform.position;
		v3EOFFX.x = 0;
		exitButtonOFF.transform.position = v3EOFFX;
		
		//-ON Buttons
		Vector3 v3NGON = newGameButtonON.transform.position;
		v3NGON.y = buttonStartPosition + spriteHeightGlobal*frameHeightScale*0.6f;
		newGameButtonON.transform.position = v3NGON;
		
		Vector3 v3NGONX = newGameButtonON.transform.position;
		v3NGONX.x = 0;
		newGameButtonON.transform.position = v3NGONX;

		Vector3 v3MMON = mainMenuButtonON.transform.position;
		v3MMON.y = buttonStartPosition + spriteHeightGlobal*frameHeightScale*0.4f;
		mainMenuButtonON.transform.position = v3MMON;
			
		Vector3 v3MMONX = mainMenuButtonON.transform.position;
		v3MMONX.x = 0;
		mainMenuButtonON.transform.position = v3MMONX;
		
		Vector3 v3EON = exitButtonON.transform.position;
		v3EON.y = buttonStartPosition + spriteHeightGlobal*frameHeightScale*0.2f;
		exitButtonON.transform.position = v3EON;
			
		Vector3 v3EONX = exitButtonON.transform.position;
		v3EONX.x = 0;
		exitButtonON.transform.position = v3EONX;
				
						
		//scale the buttons
		sprite = ((SpriteRenderer)mainMenuButtonOFF.GetComponent(typeof(SpriteRenderer))).sprite;
			
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
		frameHeightScale = buttonHeight/spriteHeightGlobal;
			
		Vector3 frameLocalScaleOFF = mainMenuButtonOFF.transform.localScale;
		frameLocalScaleOFF.y = frameHeightScale;
		mainMenuButtonOFF.transform.localScale = frameLocalScaleOFF;
			
		Vector3 frameLocalScaleXOFF = mainMenuButtonOFF.transform.localScale;
		frameLocalScaleXOFF.x = frameHeightScale;
		mainMenuButtonOFF.transform.localScale = frameLocalScaleXOFF;
			
		Vector3 frameLocalScaleOFF2 = newGameButtonOFF.transform.localScale;
		frameLocalScaleOFF2.y = frameHeightScale;
		newGameButtonOFF.transform.localScale = frameLocalScaleOFF2;
			
		Vector3 frameLocalScaleXOFF2 = newGameButtonOFF.transform.localScale;
		frameLocalScaleXOFF2.x = frameHeightScale;
		newGameButtonOFF.transform.localScale = frameLocalScaleXOFF2;
			
		Vector3 frameLocalScaleOFF3 = exitButtonOFF.transform.localScale;
		frameLocalScaleOFF3.y = frameHeightScale;
		exitButtonOFF.transform.localScale = frameLocalScaleOFF3;
			
		Vector3 frameLocalScaleXOFF3 = exitButtonOFF.transform.localScale;
		frameLocalScaleXOFF3.x = frameHeightScale;
		exitButtonOFF.transform.localScale = frameLocalScaleXOFF3;
			
		//-ON
		Vector3 frameLocalScaleON = mainMenuButtonON.transform.localScale;
		frameLocalScaleON.y = frameHeightScale;
		mainMenuButtonON.transform.localScale = frameLocalScaleON;
			
		Vector3 frameLocalScaleXON = mainMenuButtonON.transform.localScale;
		frameLocalScaleXON.x = frameHeightScale;
		mainMenuButtonON.transform.localScale = frameLocalScaleXON;
			
		Vector3 frameLocalScaleON2 = newGameButtonON.transform.localScale;
		frameLocalScaleON2.y = frameHeightScale;
		newGameButtonON.transform.localScale = frameLocalScaleON2;
			
		Vector3 frameLocalScaleXON2 = newGameButtonON.transform.localScale;
		frameLocalScaleXON2.x = frameHeightScale;
		newGameButtonON.transform.localScale = frameLocalScaleXON2;
			
		Vector3 frameLocalScaleON3 = exitButtonON.transform.localScale;
		frameLocalScaleON3.y = frameHeightScale;
		exitButtonON.transform.localScale = frameLocalScaleON3;
			
		Vector3 frameLocalScaleXON3 = exitButtonON.transform.localScale;
		frameLocalScaleXON3.x = frameHeightScale;
		exitButtonON.transform.localScale = frameLocalScaleXON3;

		sprite = ((SpriteRenderer)upperMenuTab.GetComponent(typeof(SpriteRenderer))).sprite;
		spriteWidthGlobal = sprite.bounds.max.x - sprite.bounds.min.x;
			
		// Applied to both axes, this makes the tab 20% of the screen width wide while keeping its
		// aspect ratio.
		frameWidthScale = screenWidthGlobal/spriteWidthGlobal*tabScale;
		
		Vector3 tabSX = upperMenuTab.transform.localScale;
		tabSX.x = frameWidthScale;
		upperMenuTab.transform.localScale = tabSX;
		
		Vector3 tabSY = upperMenuTab.transform.localScale;
		tabSY.y = frameWidthScale;
		upperMenuTab.transform.localScale = tabSY;
		
		Vector3 tabPX = upperMenuTab.transform.position;
		// Places the tab 4% of the screen width in from the right edge.
		tabPX.x = screenRightTop.x-screenWidthGlobal*0.04f;
		upperMenuTab.transform.position = tabPX;
		
		Vector3 tabPY = upperMenuTab.transform.position;
		tabPY.y = screenRightTop.y-scorePartHeightGlobal;
		upperMenuTab.transform.position = tabPY;
		
		// Matches the y given to this object and the tab above, which is what the equality tests
		// in Update compare against.
		startPosition = screenRightTop.y-scorePartHeightGlobal;
	
		// Buttons begin in their OFF look; the ON sprites are only enabled while pressed.
		newGameButtonOFF.renderer.enabled = true;
		mainMenuButtonOFF.renderer.enabled = true;
		exitButtonOFF.renderer.enabled = true;
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{
		// Only the first touch is read, and only on the frame its phase is Began.
		if(Input.touchCount>0)
			if(Input.GetTouch(0).phase == TouchPhase.Began) 
		{			
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);

			// Casts downward from the touch point and keeps the first collider hit for this frame
			// and for the later touch-end check.
			hit = Physics2D.Raycast(touchPos, -Vector2.up);
			
			// Both tab tests run on the same tap; which one fires depends on whether the tab is at
			// the start or the stop y.
			if(hit.collider == upperMenuTab.collider2D)
			if(upperMenuTab.transform.position.y == startPosition)
			{
				// A click is played only when the "sounds" preference is exactly 1, using
				// ClickSounds on this object.
				if(PlayerPrefs.GetInt("sounds")==1)
					this.GetComponent<ClickSounds>().ClickSound();
				openMenu = true;
				// Opening asks the engine to close its units unless they are already closed or
				// preparation is under way.
				if(!ge.unitsClosed && !ge.preparationState)
					ge.unitsLetsClose = true;
			}
				
			if(hit.collider == upperMenuTab.collider2D)
			if(upperMenuTab.transform.position.y == stopPosition)
			{
				if(PlayerPrefs.GetInt("sounds")==1)
					this.GetComponent<ClickSounds>().ClickSound();
				closeMenu = true;
			}
				
			if(hit.collider == newGameButtonOFF.collider2D)
			{
			if(PlayerPrefs.GetInt("sounds")==1)
				this.GetComponent<ClickSounds>().ClickSound();
			
				// Pressing only swaps sprites; the action waits for the touch to end.
				newGameButtonOFF.renderer.enabled = false;	
				newGameButtonON.renderer.enabled = true;
			}
				
			if(hit.collider == mainMenuButtonOFF.collider2D)
			{
			if(PlayerPrefs.GetInt("sounds")==1)
				this.GetComponent<ClickSounds>().ClickSound();
			
				mainMenuButtonOFF.renderer.enabled = false;	
				mainMenuButtonON.renderer.enabled = true;
			}
				
			if(hit.collider == exitButtonOFF.collider2D)
			{
			if(PlayerPrefs.GetInt("sounds")==1)
				this.GetComponent<ClickSounds>().ClickSound();
			
				exitButtonOFF.renderer.enabled = false;	
				exitButtonON.renderer.enabled = true;
			}
		}
		
		if(Input.touchCount>0)
			if(Input.GetTouch(0).phase == TouchPhase.Ended) 
		{
			// Because hit is reused from the press, lifting the finger anywhere after pressing a
			// button still triggers that button.
			if(hit.collider == newGameButtonOFF.collider2D)
			{
				newGameButtonOFF.renderer.enabled = true;
				newGameButtonON.renderer.enabled = false;
				Application.LoadLevel ("SinglePlayerSettings");	
			}

			if(hit.collider == mainMenuButtonOFF.collider2D)
			{
				mainMenuButtonOFF.renderer.enabled = true;
				mainMenuButtonON.renderer.enabled = false;
				Application.LoadLevel ("MainMenu");	
			}

			if(hit.collider == exitButtonOFF.collider2D)
			{
				exitButtonOFF.renderer.enabled = true;
				exitButtonON.renderer.enabled = false;
				Application.Quit ();
			}
		}
		
		if(openMenu == true)
		{
			// Steps down 0.6 per frame, and when the next step would pass stopPosition it snaps
			// there instead. A 5-unit travel takes eight steps (4.8), then a snap on the ninth
			// frame.
			if(transform.position.y-verticalChange<stopPosition){
				Vector3 transformTranslation = transform.position;
				transformTranslation.y = stopPosition;
				transform.position = transformTranslation;
				openMenu = false;
				// The engine is told the menu is open only once the slide has finished.
				ge.menuClosed = false;
			}
			else{
				Vector3 transformTranslation = transform.position;
				transformTranslation.y = transform.position.y-verticalChange;
				transform.position = transformTranslation;
			}
		}

		if(closeMenu == true)
		{
			// Same stepping upward, with the start line recomputed here; the menu snaps to
			// startPosition and the engine is told it is closed.
			if(transform.position.y+verticalChange > screenRightTop.y-scorePartHeightGlobal)
			{
				Vector3 transformTranslation = transform.position;
				transformTranslation.y = startPosition;
				transform.position = transformTranslation;
				closeMenu = false;
				ge.menuClosed = true;
			}
			else
			{
				Vector3 transformTranslation = transform.position;
				transformTranslation.y = transform.position.y+verticalChange;
				transform.position = transformTranslation;
			}
		}
		
		// Escape opens the menu without a click sound and without asking the engine to close
		// units.
		if(Input.GetKeyDown(KeyCode.Escape))
			if(upperMenuTab.transform.position.y == startPosition)
				openMenu = true;
		
		// After the game ends the tab stops taking hits, so the menu can no longer be toggled by
		// touch.
		if(ge.gameEnd == true)
			upperMenuTab.collider2D.enabled = false;
	}
	
	void Main ()
	{
		// Fills ge, which Update depends on for every flag it reads or sets.
		ge = (GameEngine) anotherGameObject.GetComponent(typeof(GameEngine));
	}
}
