/*
 * Runs one match of a two-player board game in a Unity scene. Awake fits the field, the ad band,
 * the score band, the colour markers and the end banners to the screen. Start lays out a
 * heightInRows-by-widthInColums grid of cell centres in screen pixels and stacks each unit type in
 * a home strip. Main allocates the grid, home and count arrays that Start and the fight methods
 * index, so it has to run before Start. A fight runs in three stages driven by flags in Update,
 * with a timed wait between each: FightPart1 draws the opponent unit, FightPart2 decides the
 * result and may end the game, and FightPart3 rewrites the grid, adds score and passes the turn.
 * After the game ends, touching the victory or defeat banner loads the main menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class GameEngine : MonoBehaviour 
{

	/// <summary>
	/// The hit from a touch's Began phase is kept here so that the Ended phase, in a later frame,
	/// can check whether the touch started on a banner.
	/// </summary>
	private RaycastHit2D hit;

    // _______________________________________3 MAIN VARS

	public float widthInColums = 8;
	public float heightInRows = 10;

	/// <summary>
	/// Column index into the 8-by-3 unit-count arrays. Start overwrites it from PlayerPrefs
	/// "battleSize", so the stored value must be 0, 1 or 2.
	/// </summary>
	public int battleSize = 2;

	public GameObject field;
	public GameObject fieldBorder;
	public GameObject home;

	public GameObject otherGameObject;
	public GameObject willMovePrefab;

	public int newX;
	public int newY;

	/// <summary>
	/// One timer shared by TimeDelay1 and TimeDelay2 and reset to 0 whenever a delay ends, so the
	/// two delays must never run at the same time.
	/// </summary>
	private float timer = 0;
	
	/// <summary>
	/// Fight pipeline flags. FightPart1 sets waitSomeTime1, TimeDelay1 turns it into
	/// readyForFightPart2, and TimeDelay2 turns waitSomeTime2 into readyForFightPart3. Update runs
	/// each stage once and then clears its flag.
	/// </summary>
	private bool readyForFightPart2;
	private bool waitSomeTime1;// wait before second part of fight
	/// <summary>
	/// This class only clears waitSomeTime2, so the third fight stage runs only after it has been
	/// set true from outside the class.
	/// </summary>
	public bool waitSomeTime2; //wait before third part of fight
	private bool readyForFightPart3;

	/// <summary>
	/// FightPart3 sets this, together with attackerObject, when a winning attacker standing at the
	/// attack point has been found.
	/// </summary>
	public bool startFlow; //start movement for player2's units
	public bool startFlowPlayer2;
	public GameObject attackerObject; //for fight flow

	public bool player1Attacked = false; //when player1's unit choose to attack,
    public bool player2Attacked = false;// then we need change it's bad position to good position after battle
	private int startIge;
	private int startJge;
	private int endIge;
	private int endJge;
	private int attackXge;
	private int attackYge;

    // ________________________________________6 V.BANNER VARS

    public Sprite winBanner;
    public Sprite defeatBanner;
    public GameObject victoryBannerOFF;
    public GameObject victoryBannerON;
    public GameObject defeatBannerOFF;
    public GameObject defeatBannerON;

    // ____________________________5 STATIC UNITS SPRITES VARS
    public Sprite red_Back;
    public Sprite red_Ts;
    public Sprite red_1;
    public Sprite red_2;
    public Sprite red_3;
    public Sprite red_4;
    public Sprite red_5;
    public Sprite red_6;
    public Sprite red_Ms;

    public Sprite blue_Back;
    public Sprite blue_Ts;
    public Sprite blue_1;
    public Sprite blue_2;
    public Sprite blue_3;
    public Sprite blue_4;
    public Sprite blue_5;
    public Sprite blue_6;
    public Sprite blue_Ms;

	public Sprite redStartMove;
	public Sprite blueStartMove;
	public Sprite redCanMove;
	public Sprite blueCanMove;
	public Sprite redWillMove;
	public Sprite blueWillMove;
	public Sprite redCanAttack;
	public Sprite blueCanAttack;

    // ________________________6 ANIMATED UNITS PREFABS VARS
    public GameObject red_T;
    public GameObject blue_T;
    public GameObject red_M;
    public GameObject blue_M;

    // ____________________________9 FIELD FOR START VARS
    private Vector3 curPosition;
    public bool fromHomeClone = true;
	private GameObject[] toDestroy;
	/// <summary>
	/// Stays a single space until FightPart2 sets "victory" or "defeat", so the banner checks in
	/// Update do nothing during play.
	/// </summary>
	public string gameResult = " ";
    public bool gameEnd;
	/// <summary>
	/// Created in Main; FightPart2 adds a SpriteRenderer to it when the game ends.
	/// </summary>
	private GameObject gameEndInfo;

	/// <summary>
	/// Carries the fight's start cell, end cell and attack point in screen pixels. Update passes
	/// these values to each fight stage, and FightPart2 writes the loser code, tag and isMine back
	/// into it.
	/// </summary>
	public VariablesForFight variablesForFight;
	/// <summary>
	/// Receives the cell data that MakeGlossy hands over when animation is true, and the Player2
	/// tag that FightPart1 stores in player2InFight.
	/// </summary>
	public WillGlossy glossyObject;
	private GameObject clone;
	/// <summary>
	/// While true, TurnOnCollider2D also re-enables colliders on "T" and "M" units.
	/// </summary>
	public bool preparationState = true;

	private Sprite spriteName;
	private GameObject objectName;

	private Vector3 positionOfHome;
	private GameObject areaNewElement;

	private string tagName;
	private bool isAvailable;
	private bool isFull;

	/// <summary>
	/// Countdown shared by Start and IsOnTheTopChecker while one home column is filled. It starts
	/// at that type's count and drops by one for each copy placed.
	/// </summary>
	private int number;
	private int x;
	private int y;
	private int z;

	private Vector3 positionOfField;

	/// <summary>
	/// Indexed [row, column], with row 0 at the top. Each Area holds a cell centre in screen pixels
	/// (posX, posY), the owner in state and the unit rank in tag.
	/// </summary>
	public Area[,] battlefieldArray;
	public PlayerHome[,] playerHomeArray;

	/// <summary>
	/// Indexed [unit type, battleSize]: row 0 is "T", rows 1 to 6 are the numbered ranks and row 7
	/// is "M"; the columns are the three battle sizes.
	/// </summary>
	public int[,] numberOfUnitsArray; 	
	public int[,] numberOfUnitsDefaultArray;
	public int[,] numberOfUnitsPlayer2Array;

	private float lower;
	private float upper;

	private Vector3 treasurePosition;

	private int xStart;
	private int yStart;

	private string tag;

	private bool badNeighborhood;
	private bool foundUnit;

    public bool homeCleared = false;
	public GUIText scorePlayer1;
	public GUIText scorePlayer2;
	/// <summary>
	/// scoreP1 is drawn on the left beside the red marker and scoreP2 on the right beside blue, so
	/// FightPart3 adds points by colour rather than by player number.
	/// </summary>
	private int scoreP1 = 0;
	private int scoreP2 = 0;

	// ________________________ LIGHTING VARS

	public string currentMove = "Player1";

	/// <summary>
	/// Fight state written by FightPart2 and read again by FightPart3 after a delay, so no second
	/// fight may start between those two stages.
	/// </summary>
	private int attackerPower;
	private int defenderPower;
	private string fightResult;

	/// <summary>
	/// Replaced field by field in FightPart2; the sides keep their values from one fight to the
	/// next when the start cell belongs to neither player.
	/// </summary>
	private Fighter attacker = new Fighter("Empty", "Empty");
	private Fighter defender = new Fighter("Empty", "Empty");

    /// <summary>
    /// Setting this true from outside starts the fight pipeline on the next Update, using the
    /// coordinates in variablesForFight.
    /// </summary>
    public bool readyForFightPart1 = false;

    public Coordinates objectCoordinates;
	/// <summary>
	/// Holds Coordinates entries; FightPart3 drops those whose areaI and areaJ name the defender's
	/// cell.
	/// </summary>
	public ArrayList moveList = new ArrayList();

	public ForMove player2ForMove;

	public float zStart = 19f;
	public float zAttack = -5f;
	public float zDrag = -19.5f;
	public float zLie = -5f;

	public bool flowPlayer2Ready = false;

	/// <summary>
	/// FightPart3 clears this in most branches. In the two winning-attacker branches it does so
	/// only when the attacker object is found at the attack point, and it leaves the flag alone
	/// when Player2's attacker loses.
	/// </summary>
	public bool waitWithMoveChange = false;

    // _______________________SCORE DYSPLAY

    public Coordinates player1Treasure;

    public GameObject unitTest;
	public float unitScale;

	// _____________________SIZES FOR SCREEN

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
	/// Ad band height in pixels, set in Awake to 50/320 of the screen width.
	/// </summary>
	public float adPartHeightPx;
	/// <summary>
	/// Share of the screen height given to the score band at the top.
	/// </summary>
	private float scoreRatio = 0.1f; 
	private float scorePartHeightGlobal;
	private float newScale;
	private float adPartHeightGlobal;

	public GameObject gamePartFrame;
	public GameObject adPartFrame;
	public GameObject scorePartFrame;
	public GameObject scorePartTexture;

    public bool letsStart = false;

	// ________________________GAMEPLAY MENUS

	public GameObject redON;
	public GameObject redOFF;
	public GameObject blueON;
	public GameObject blueOFF;

        //texts
		public GUIText leftT;
		public GUIText leftM;
		public GUIText left1;
		public GUIText left2;
		public GUIText left3;
		public GUIText left4;
		public GUIText left5;
		public GUIText left6;

    //opening - closing menus

    public bool menuClosed = true;
    public bool menuLetsClose = false;
    public bool unitsClosed = false;
    public bool unitsLetsClose = false;
    public GameObject currentUnit;

    // ____________________________SCORES

    public bool playVictorySound = false;
    public bool playDefeatSound = false;
    public bool electricalShockSound = false;
    public AudioClip pickUpUnit;
    public AudioClip placeUpUnit;
    public AudioClip electricalShock;

	public bool newVariablesSet = false;

	/// <summary>
	/// Units left on each side. FightPart2 decrements them and ends the game as soon as either
	/// reaches 0, so both must be set before the first fight.
	/// </summary>
	public int player1Units;
    public int player2Units;

	public GameObject t1;
	public GameObject t2;

    // ____________________________________________AWAKE___________

    public void Awake()
    {
		// Font sizes for the score texts, chosen further down by screen width.
		float zs = 40f;
		float zt = 60f;

		// Screen.width is an int, so the arithmetic is integer. A width of 480 gives 24000 / 320 =
		// 75, and 500 gives 25000 / 320 = 78 with the fraction dropped, before the result is
		// stored as a float.
		adPartHeightPx = Screen.width * 50 / 320;

		// The screen's corners in world space. Their difference is the visible world width and
		// height that every band and frame below is sized against.
		screenLeftBottom = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0));
		screenRightTop = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

		screenHeightGlobal = screenRightTop.y - screenLeftBottom.y;
		screenWidthGlobal = screenRightTop.x - screenLeftBottom.x;

		// Converts the ad band from pixels to world units using the screen's own pixel-to-world
		// ratio.
		adPartHeightGlobal = adPartHeightPx * screenHeightGlobal / Screen.height;
		scorePartHeightGlobal = screenHeightGlobal * scoreRatio;
		// The field gets whatever height the two bands leave. With a world height of 10, a score
		// band of 1 and an ad band of 1.5, the field gets 7.5.
		gamePartHeightGlobal = screenHeightGlobal - (scorePartHeightGlobal + adPartHeightGlobal);

		// resize field
		sprite = ((SpriteRenderer)field.GetComponent(typeof(SpriteRenderer))).sprite;
		// The field and its border are scaled uniformly, with x and y set alike, so the field's
		// aspect ratio never changes.
		spriteWidthGlobal =  sprite.bounds.max.x - sprite.bounds.min.x;
		// 0.9 -this is to make 10% white frame border
		frameWidthScale = (screenWidthGlobal / spriteWidthGlobal)* 0.9f;
		field.transform.localScale = new Vector3(frameWidthScale, field.transform.localScale.y, field.transform.localScale.z);
		field.transform.localScale = new Vector3(field.transform.localScale.x, frameWidthScale, field.transform.localScale.z);
		
		fieldBorder.transform.localScale = new Vector3(frameWidthScale, fieldBorder.transform.localScale.y, fieldBorder.transform.localScale.z);
		fieldBorder.transform.localScale = new Vector3(fieldBorder.transform.localScale.x, frameWidthScale, fieldBorder.transform.localScale.z);
		
		// y-scale bigger then gamepart
		spriteHeightGlobal =  sprite.bounds.max.y - sprite.bounds.min.y;
		
		// Checks whether the width-fitted field, plus a 10% margin, would be taller than the game
		// band. If so, the field is scaled by height instead; otherwise the width-based scale is
		// kept in newScale.
		if (spriteHeightGlobal * frameWidthScale * 1.1f > gamePartHeightGlobal)
		{
			// to make 10% white frame border in height
			newScale = (gamePartHeightGlobal/ spriteHeightGlobal) * 0.9f;
			
			field.transform.localScale = new Vector3(newScale, field.transform.localScale.y, field.transform.localScale.z);
			field.transform.localScale = new Vector3(field.transform.localScale.x, newScale, field.transform.localScale.z);
		}
		else
			newScale = frameWidthScale;
		
		// The game band runs from -H/2 + ad up to H/2 - score, so its centre is (ad - score)/2.
		// Both the field and gamePartFrame are centred there.
		field.transform.position = new Vector3(field.transform.position.x, (adPartHeightGlobal - scorePartHeightGlobal)/2, field.transform.position.z);
		
		// From here spriteWidthGlobal holds 0.115 of the field's scaled width. unitScale turns it
		// into a scale factor by dividing it by unitTest's sprite height, and unitTest is hidden
		// once it has been measured.
		spriteWidthGlobal = 0.115f * (spriteWidthGlobal * newScale); //convert to the new size	
		
		//this is necessary to get correct scale parameter for unitTest - the Sprite!
		sprite = ((SpriteRenderer)unitTest.GetComponent(typeof(SpriteRenderer))).sprite;
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
		
		unitScale = spriteWidthGlobal / spriteHeightGlobal;
		
		unitTest.renderer.enabled = false;
		
		//=============GAMEPART FRAME
		
		sprite = ((SpriteRenderer)gamePartFrame.GetComponent(typeof(SpriteRenderer))).sprite;
		
		// Each frame below is stretched separately in x and y. Unlike the field, it takes the
		// band's exact width and height whatever its sprite's shape.
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;		
		frameHeightScale = gamePartHeightGlobal / spriteHeightGlobal;
		
		gamePartFrame.transform.localScale = new Vector3(gamePartFrame.transform.localScale.x, frameHeightScale, gamePartFrame.transform.localScale.z);
		
		
		spriteWidthGlobal = sprite.bounds.max.x - sprite.bounds.min.x;
		
		frameWidthScale = screenWidthGlobal / spriteWidthGlobal;
		
		gamePartFrame.transform.localScale = new Vector3(frameWidthScale, gamePartFrame.transform.localScale.y, gamePartFrame.transform.localScale.z);
		
		gamePartFrame.transform.position = new Vector3(0, gamePartFrame.transform.position.y, gamePartFrame.transform.position.z);
		gamePartFrame.transform.position = new Vector3(gamePartFrame.transform.position.x, (adPartHeightGlobal - scorePartHeightGlobal)/2, gamePartFrame.transform.position.z);

		//=============ADPART FRAME
		sprite = ((SpriteRenderer)adPartFrame.GetComponent(typeof(SpriteRenderer))).sprite;
		
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;		
		frameHeightScale = adPartHeightGlobal / spriteHeightGlobal;
		
		adPartFrame.transform.localScale = new Vector3(adPartFrame.transform.localScale.x, frameHeightScale, adPartFrame.transform.localScale.z);
		
		
		spriteWidthGlobal = sprite.bounds.max.x - sprite.bounds.min.x;
		
		frameWidthScale = screenWidthGlobal / spriteWidthGlobal;
		
		adPartFrame.transform.localScale = new Vector3(frameWidthScale, adPartFrame.transform.localScale.y, adPartFrame.transform.localScale.z);
		
		
		adPartFrame.transform.position = new Vector3(0, adPartFrame.transform.position.y, adPartFrame.transform.position.z);
		// Puts the ad frame's centre half an ad-band height above the bottom edge of the screen.
		adPartFrame.transform.position = new Vector3(adPartFrame.transform.position.x, -screenHeightGlobal/2+adPartHeightGlobal/2, adPartFrame.transform.position.z);
		
		
		//=============SCOREPART FRAME
		sprite = ((SpriteRenderer)scorePartFrame.GetComponent(typeof(SpriteRenderer))).sprite;
		
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;		
		frameHeightScale = scorePartHeightGlobal / spriteHeightGlobal;
		
		scorePartFrame.transform.localScale = new Vector3(scorePartFrame.transform.localScale.x, frameHeightScale, scorePartFrame.transform.localScale.z);
		
		
		spriteWidthGlobal = sprite.bounds.max.x - sprite.bounds.min.x;
		
		frameWidthScale = screenWidthGlobal / spriteWidthGlobal;
		
		scorePartFrame.transform.localScale = new Vector3(frameWidthScale, scorePartFrame.transform.localScale.y, scorePartFrame.transform.localScale.z);
		
		
		scorePartFrame.transform.position = new Vector3(0, scorePartFrame.transform.position.y, scorePartFrame.transform.position.z);
		
		// Centre of the score band, half its height below the top edge. The score texture, colour
		// markers and score texts use the same height.
		scorePartFrame.transform.position = new Vector3(scorePartFrame.transform.position.x, screenHeightGlobal/2 - scorePartHeightGlobal/2, scorePartFrame.transform.position.z);
		
		//===================SCOREPART TEXTURE
		
		sprite = ((SpriteRenderer)scorePartTexture.GetComponent(typeof(SpriteRenderer))).sprite;
		
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
		frameHeightScale = scorePartHeightGlobal / spriteHeightGlobal;
		
		scorePartTexture.transform.localScale = new Vector3(scorePartTexture.transform.localScale.x, frameHeightScale, scorePartTexture.transform.localScale.z);
		
		// The texture's x scale is set equal to its y scale, so it keeps its aspect ratio and only
		// its height is fitted to the band.
		scorePartTexture.transform.localScale = new Vector3(frameHeightScale, scorePartTexture.transform.localScale.y, scorePartTexture.transform.localScale.z);
		
		scorePartTexture.transform.position = new Vector3(0, scorePartTexture.transform.position.y, scorePartTexture.transform.position.z);
		
		scorePartTexture.transform.position = new Vector3(scorePartTexture.transform.position.x, screenHeightGlobal/2 - scorePartHeightGlobal/2, scorePartTexture.transform.position.z);

		
		//=============END OF SCOREPART TEXTURE
		sprite = ((SpriteRenderer)scorePartTexture.GetComponent(typeof(SpriteRenderer))).sprite;
		
		// spriteHeightGlobal now holds the score texture's unscaled sprite height. The marker
		// scale below divides it by redON's sprite width.
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
		
		//===================RESISE SCORE SKIN
		
		sprite = ((SpriteRenderer)redON.GetComponent(typeof(SpriteRenderer))).sprite;
		 
		
		spriteWidthGlobal = sprite.bounds.max.x - sprite.bounds.min.x;
		
		// The markers are scaled uniformly by 0.8 of this ratio. All four markers get this one
		// factor, which is computed from redON's width.
		frameWidthScale = (spriteHeightGlobal / spriteWidthGlobal) * 0.8f;
		
		redON.transform.localScale = new Vector3(frameWidthScale, redON.transform.localScale.y, redON.transform.localScale.z);
		redON.transform.localScale = new Vector3(redON.transform.localScale.x, frameWidthScale, redON.transform.localScale.z);
		
		// The red markers sit 38% of the half-width left of centre, and the blue ones the same
		// distance to the right.
		redON.transform.position = new Vector3(-(screenWidthGlobal/2) * 0.38f, redON.transform.position.y, redON.transform.position.z);
		redON.transform.position = new Vector3(redON.transform.position.x, screenHeightGlobal/2 - scorePartHeightGlobal/2, redON.transform.position.z);
		
		//==================
		
		redOFF.transform.localScale = new Vector3(frameWidthScale, redOFF.transform.localScale.y, redOFF.transform.localScale.z);
		redOFF.transform.localScale = new Vector3(redOFF.transform.localScale.x, frameWidthScale, redOFF.transform.localScale.z);
				
		redOFF.transform.position = new Vector3(-(screenWidthGlobal/2) * 0.38f, redOFF.transform.position.y, redOFF.transform.position.z);
		redOFF.transform.position = new Vector3(redOFF.transform.position.x, screenHeightGlobal/2 - scorePartHeightGlobal/2, redOFF.transform.position.z);
		
				
		//====================
		
		blueON.transform.localScale = new Vector3(frameWidthScale, blueON.transform.localScale.y, blueON.transform.localScale.z);
		blueON.transform.localScale = new Vector3(blueON.transform.localScale.x, frameWidthScale, blueON.transform.localScale.z);
		
		blueON.transform.position = new Vector3((screenWidthGlobal/2) * 0.38f, blueON.transform.position.y, blueON.transform.position.z);
		blueON.transform.position = new Vector3(blueON.transform.position.x, screenHeightGlobal/2 - scorePartHeightGlobal/2, blueON.transform.position.z);
		
		//====================
		
		blueOFF.transform.localScale = new Vector3(frameWidthScale, blueOFF.transform.localScale.y, blueOFF.transform.localScale.z);
		blueOFF.transform.localScale = new Vector3(blueOFF.transform.localScale.x, frameWidthScale, blueOFF.transform.localScale.z);
		
		blueOFF.transform.position = new Vector3((screenWidthGlobal/2) * 0.38f, blueOFF.transform.position.y, blueOFF.transform.position.z);
		blueOFF.transform.position = new Vector3(blueOFF.transform.position.x, screenHeightGlobal/2 - scorePartHeightGlobal/2, blueOFF.transform.position.z);

		
		// The player's colour from PlayerPrefs decides which pair is lit at the start: the
		// player's own ON marker and the other colour's OFF marker. Any other stored value leaves
		// all four renderers unchanged.
		if (PlayerPrefs.GetString("unitsColour") == "red") {
			redON.renderer.enabled = true;
			redOFF.renderer.enabled = false;
			blueON.renderer.enabled = false;
			blueOFF.renderer.enabled = true;
		}
		
		if (PlayerPrefs.GetString("unitsColour") == "blue") {
			redON.renderer.enabled = false;
			redOFF.renderer.enabled = true;
			blueON.renderer.enabled = true;
			blueOFF.renderer.enabled = false;
		}
		
		//============RESIZE TEXTs
		
		scorePlayer1.transform.position = new Vector3(0.38f, scorePlayer1.transform.position.y, scorePlayer1.transform.position.z);
		// GUIText positions are viewport fractions, so x values of 0.38 and 0.62 place the scores
		// either side of centre. 1 - (score/2)/H is the score band's centre as a fraction of the
		// screen height; a band of 10% gives 0.95.
		scorePlayer1.transform.position = new Vector3(scorePlayer1.transform.position.x, 1 - scorePartHeightGlobal/2/screenHeightGlobal, scorePlayer1.transform.position.z);
		
		scorePlayer2.transform.position = new Vector3(0.62f, scorePlayer2.transform.position.y, scorePlayer2.transform.position.z);
		scorePlayer2.transform.position = new Vector3(scorePlayer2.transform.position.x, 1 - scorePartHeightGlobal/2/screenHeightGlobal, scorePlayer2.transform.position.z);
		
		// Screens up to 400 pixels wide get 40-point score text, and wider ones get 60.
		if (Screen.width <= 400)
		{
			scorePlayer1.fontSize = (int)zs;
			scorePlayer2.fontSize = (int)zs;
		}
		
		if (Screen.width > 400)
		{
			scorePlayer1.fontSize = (int)zt;
			scorePlayer2.fontSize = (int)zt;
		}
		
      // _________________VICTORY BANNER SCALE
      sprite = ((SpriteRenderer)victoryBannerOFF.GetComponent(typeof(SpriteRenderer))).sprite;
      // One uniform scale makes the victory banner's sprite exactly as wide as the screen. The
      // other three banners get the same factor.
      spriteWidthGlobal = sprite.bounds.max.x - sprite.bounds.min.x;
      frameWidthScale = (screenWidthGlobal * 1f)/ spriteWidthGlobal;
      victoryBannerOFF.transform.localScale = new Vector3(frameWidthScale, victoryBannerOFF.transform.localScale.y, victoryBannerOFF.transform.localScale.z);
      victoryBannerOFF.transform.localScale = new Vector3(victoryBannerOFF.transform.localScale.x, frameWidthScale, victoryBannerOFF.transform.localScale.z);

      victoryBannerON.transform.localScale = new Vector3(frameWidthScale, victoryBannerON.transform.localScale.y, victoryBannerON.transform.localScale.z);
      victoryBannerON.transform.localScale = new Vector3(victoryBannerON.transform.localScale.x, frameWidthScale, victoryBannerON.transform.localScale.z);


      //_______________________________DEFEAT BANNER SCALE
      defeatBannerOFF.transform.localScale = new Vector3(frameWidthScale, defeatBannerOFF.transform.localScale.y, defeatBannerOFF.transform.localScale.z);
      defeatBannerOFF.transform.localScale = new Vector3(defeatBannerOFF.transform.localScale.x, frameWidthScale, defeatBannerOFF.transform.localScale.z);

      defeatBannerON.transform.localScale = new Vector3(frameWidthScale, defeatBannerON.transform.localScale.y, defeatBannerON.transform.localScale.z);
      defeatBannerON.transform.localScale = new Vector3(defeatBannerON.transform.localScale.x, frameWidthScale, defeatBannerON.transform.localScale.z);


      //_______________________________ END GAME BANNER POSITION

      victoryBannerOFF.transform.position = new Vector3(0, victoryBannerOFF.transform.position.y, victoryBannerOFF.transform.position.z);
      // All four banners are centred horizontally, at half the score band's height above the world
      // origin.
      victoryBannerOFF.transform.position = new Vector3(victoryBannerOFF.transform.position.x, scorePartHeightGlobal/2, victoryBannerOFF.transform.position.z);

      victoryBannerON.transform.position = new Vector3(0, victoryBannerON.transform.position.y, victoryBannerON.transform.position.z);
      victoryBannerON.transform.position = new Vector3(victoryBannerON.transform.position.x, scorePartHeightGlobal / 2, victoryBannerON.transform.position.z);

      defeatBannerOFF.transform.position = new Vector3(0, defeatBannerOFF.transform.position.y, defeatBannerOFF.transform.position.z);
      defeatBannerOFF.transform.position = new Vector3(defeatBannerOFF.transform.position.x, scorePartHeightGlobal / 2, defeatBannerOFF.transform.position.z);

      defeatBannerON.transform.position = new Vector3(0, defeatBannerON.transform.position.y, defeatBannerON.transform.position.z);
      defeatBannerON.transform.position = new Vector3(defeatBannerON.transform.position.x, scorePartHeightGlobal / 2, defeatBannerON.transform.position.z);

        //______________________________ HIDE END GAME BANNERS
      victoryBannerOFF.renderer.enabled = false;
      victoryBannerON.renderer.enabled = false;
      defeatBannerOFF.renderer.enabled = false;
      defeatBannerON.renderer.enabled = false;

    }

    // _________________________________________________START_______________________________



    public IEnumerator Start()
    {

		// PlayerPrefs.GetInt returns 0 when the key is missing, which selects the first battle
		// size.
		battleSize = PlayerPrefs.GetInt("battleSize");


        // The field is measured in screen pixels: its half-width is the centre x minus the left
        // edge x, and its half-height is the top edge y minus the centre y. Doubling these gives
        // the full size when the bounds are symmetric about the object's position.
        positionOfField = Camera.main.WorldToScreenPoint(field.transform.position);

        Vector3 minXG = new Vector3(field.renderer.bounds.min.x, 0, 0);
        Vector3 minX = Camera.main.WorldToScreenPoint(minXG);

        float fieldWidth = 2 * (positionOfField.x - minX.x);
        float areaWidth = fieldWidth / widthInColums;

        Vector3 maxYG = new Vector3(0, field.renderer.bounds.max.y, 0);
        Vector3 maxY = Camera.main.WorldToScreenPoint(maxYG);

        float fieldHeight = 2 * (maxY.y - positionOfField.y);
        float areaHeight = fieldHeight / heightInRows;

        for (int i = 0; i < heightInRows; i++)
        {

            for (int j = 0; j < widthInColums; j++)
            {

                // Cell centres are in pixels, with row 0 at the top. With a left edge at 40, a
                // cell width of 50 and j = 2, x is 40 + 2.5 × 50 = 165, cast to int.
                Area newArea = new Area((int)(minX.x + (0.5f + j) * areaWidth), (int)(maxY.y - (0.5f + i) * areaHeight), "Empty", "0");
                battlefieldArray[i, j] = newArea;

            }

        }


        // The home strip is measured the same way and split into 8 equal columns, one per unit
        // type; its full height serves as a single row.
        positionOfHome = Camera.main.WorldToScreenPoint(home.transform.position);

        Vector3 minXHG = new Vector3(home.renderer.bounds.min.x, 0, 0);
        Vector3 minXH = Camera.main.WorldToScreenPoint(minXHG);

        float homeWidth = 2 * (positionOfHome.x - minXH.x);
        float areaWidthHome = homeWidth / 8;

        Vector3 maxYHG = new Vector3(0, home.renderer.bounds.max.y, 0);
        Vector3 maxYH = Camera.main.WorldToScreenPoint(maxYHG);

        float homeHeight = 2 * (maxYH.y - positionOfHome.y);
        float areaHeightHome = homeHeight;

        for (int i = 0; i < 8; i++)
        {
            // Copies still to place for this unit type at the chosen battle size.
            // IsOnTheTopChecker counts it down below.
            number = numberOfUnitsArray[i, battleSize];

            for (int j = 0; j < 6; j++)
            {

                // Copies of one type stack downward from a quarter of the strip's height below its
                // top, each 1/25 of that height lower than the one before.
                int startX = (int)(minXH.x + areaWidthHome / 2);
                x = (int)(startX + i * areaWidthHome);

                int startY = (int)(maxYH.y - areaHeightHome / 4f);
                y = (int)(startY - j * (areaHeightHome / 25));
                // Depth comes from the count before this copy is placed. With 3 copies z runs 10,
                // 9, 8, so the last copy placed gets the smallest value.
                z = number + 7;

                float counterX = (float)x / Screen.width;

                // All count labels sit at 81% of the screen height, each above its column. The
                // inner loop sets the same x on every pass because x depends only on i.
                float yHeight = 0.81f;

                if (i == 0)
                {
                    leftT.transform.position = new Vector3(counterX, leftT.transform.position.y, leftT.transform.position.z);
                    leftT.transform.position = new Vector3(leftT.transform.position.x, yHeight, leftT.transform.position.z);
                }

                if (i == 1)
                {
                    left1.transform.position = new Vector3(counterX, left1.transform.position.y, left1.transform.position.z);
                    left1.transform.position = new Vector3(left1.transform.position.x, yHeight, left1.transform.position.z);
                }

                if (i == 2)
                {
                    left2.transform.position = new Vector3(counterX, left2.transform.position.y, left2.transform.position.z);
                    left2.transform.position = new Vector3(left2.transform.position.x, yHeight, left2.transform.position.z);
                }

                if (i == 3)
                {
                    left3.transform.position = new Vector3(counterX, left3.transform.position.y, left3.transform.position.z);
                    left3.transform.position = new Vector3(left3.transform.position.x, yHeight, left3.transform.position.z);
                }

                if (i == 4)
                {
                    left4.transform.position = new Vector3(counterX, left4.transform.position.y, left4.transform.position.z);
                    left4.transform.position = new Vector3(left4.transform.position.x, yHeight, left4.transform.position.z);
                }

                if (i == 5)
                {
                    left5.transform.position = new Vector3(counterX, left5.transform.position.y, left5.transform.position.z);
                    left5.transform.position = new Vector3(left5.transform.position.x, yHeight, left5.transform.position.z);
                }

                if (i == 6)
                {
                    left6.transform.position = new Vector3(counterX, left6.transform.position.y, left6.transform.position.z);
                    left6.transform.position = new Vector3(left6.transform.position.x, yHeight, left6.transform.position.z);
                }

                if (i == 7)
                {
                    leftM.transform.position = new Vector3(counterX, leftM.transform.position.y, leftM.transform.position.z);
                    leftM.transform.position = new Vector3(leftM.transform.position.x, yHeight, leftM.transform.position.z);
                }

                // Columns 0 and 7 use animated prefabs through objectName, and the others use
                // static sprites through spriteName. tagName carries the rank that the fight code
                // reads back.
                if (PlayerPrefs.GetString("unitsColour") == "red")
                {
                    if (i == 0)
                    {
                        tagName = "T";
                        objectName = red_T;
                    }

                    if (i == 1)
                    {
                        tagName = "1";
                        spriteName = red_1;
                    }

                    if (i == 2)
                    {
                        tagName = "2";
                        spriteName = red_2;
                    }

                    if (i == 3)
                    {
                        tagName = "3";
                        spriteName = red_3;
                    }

                    if (i == 4)
                    {
                        tagName = "4";
                        spriteName = red_4;
                    }

                    if (i == 5)
                    {
                        tagName = "5";
                        spriteName = red_5;
                    }

                    if (i == 6)
                    {
                        tagName = "6";
                        spriteName = red_6;
                    }

                    if (i == 7)
                    {
                        tagName = "M";
                        objectName = red_M;
                    }



                }

                if (PlayerPrefs.GetString("unitsColour") == "blue")
                {
                    if (i == 0)
                    {
                        tagName = "T";
                        objectName = blue_T;
                    }
                    
                    if (i == 1)
                    {
                        tagName = "1";
                        spriteName = blue_1;
                    }
                    
                    if (i == 2)
                    {
                        tagName = "2";
                        spriteName = blue_2;
                    }
                    
                    if (i == 3)
                    {
                        tagName = "3";
                        spriteName = blue_3;
                    }
                    
                    if (i == 4)
                    {
                        tagName = "4";
                        spriteName = blue_4;
                    }
                    
                    if (i == 5)
                    {
                        tagName = "5";
                        spriteName = blue_5;
                    }
                    
                    if (i == 6)
                    {
                        tagName = "6";
                        spriteName = blue_6;
                    }
                    
                    if (i == 7)
                    {
                        tagName = "M";
                        objectName = blue_M;
                    }

                }

                // Counts number down and marks the copy that brings it to 0 as available. For 3
                // copies only j = 2 is marked.
                IsOnTheTopChecker(number);

                if (tagName == "T" || tagName == "M")
                    CreateAnimatedUnit(tagName, objectName, x, y, z, true, true, true, home);
                else
                    CreateUnit(tagName, spriteName, x, y, z, true, true, true, home);

                // The home slot records the placement flag, whether this copy is available, and
                // its pixel position.
                PlayerHome newPlace = new PlayerHome(true, isAvailable, x, y);
                playerHomeArray[i, j] = newPlace;

                // Stops after the last copy, so a type with count n fills slots 0 to n - 1 and
                // leaves the rest as Main's placeholders.
                if (number == 0)
                    break;

            }

        }

        // Waiting for the end of the frame means every unit created above exists before
        // SettingPcUnits is sent. SendMessage calls that method on every component of this object
        // that defines it.
        yield return new WaitForEndOfFrame();

		gameObject.SendMessage ("SettingPcUnits");

    }// end of function START
	
	// __________________________________________________START________________________________


	// _________________________________________________FUNCTIONS___



	void IsOnTheTopChecker (int n){
		// Decrements the shared counter. Reaching 0 marks the copy as available and a positive
		// value marks it as not; a negative value leaves isAvailable as the previous call set it.
		number = n - 1;
		if (number == 0)
			isAvailable = true;
		if (number > 0)
			isAvailable = false;
	}

	/// <summary>
	/// Rebuilds the home strip after a 0.2-second wait. The strip's centre and top edge come from
	/// the screen bands rather than from the home object's bounds, and every slot is marked free.
	/// In each column it draws the opponent colour's units as shadows: a faint copy in the first
	/// slot, one depth unit further back, and one tagged copy for each unit in the default count
	/// for the current battle size. Shadows get no collider, no drag or sound components and no
	/// parent.
	/// </summary>
	public IEnumerator NewHomePosition() {

        yield return new WaitForSeconds(.2f);

        // World y of 0.5H - score is taken as the strip's centre and H - score as its top edge,
        // both converted to screen pixels.
        positionOfHome = Camera.main.WorldToScreenPoint(new Vector3(0, 0.5f * screenHeightGlobal - scorePartHeightGlobal, 0));

        Vector3 minXG = new Vector3(home.renderer.bounds.min.x, 0, 0);
        Vector3 minX = Camera.main.WorldToScreenPoint(minXG);

        float fieldWidth = 2 * (positionOfHome.x - minX.x);
        float areaWidth = fieldWidth / 8;

        Vector3 maxYG = new Vector3(0, screenHeightGlobal - scorePartHeightGlobal, 0);
        Vector3 maxY = Camera.main.WorldToScreenPoint(maxYG);

        float fieldHeight = 2 * (maxY.y - positionOfHome.y);
        float areaHeight = fieldHeight;

        for (int i = 0; i < 8; i++)
        {

            for (int j = 0; j < 6; j++)
            {

                float startX = minX.x + areaWidth / 2;

                x = (int)(startX + i * areaWidth);
                float startY = maxY.y - areaHeight / 4f;

                y = (int)(startY - j * (areaHeight / 25));

                PlayerHome newPlace = new PlayerHome(false, true, x, y); 
                playerHomeArray[i, j] = newPlace;

                // Each lower copy's depth is 0.1 smaller, so later copies in a column get smaller
                // values.
                float zz = 12f - 0.1f * j;

                // Only the first slot gets the "Shadow" copy. CreateUnit draws it at 15% alpha,
                // one unit deeper than the tagged copy in the same spot.
                if (j == 0)
                {

                    if (PlayerPrefs.GetString("unitsColour") == "red")
                    {

                        if (i == 0)
                            CreateUnit("Shadow", blue_Ts, x, y, zz + 1, false, false, false, home);

                        if (i == 1)
                            CreateUnit("Shadow", blue_1, x, y, zz + 1, false, false, false, home);

                        if (i == 2)
                            CreateUnit("Shadow", blue_2, x, y, zz + 1, false, false, false, home);

                        if (i == 3)
                            CreateUnit("Shadow", blue_3, x, y, zz + 1, false, false, false, home);

                        if (i == 4)
                            CreateUnit("Shadow", blue_4, x, y, zz + 1, false, false, false, home);

                        if (i == 5)
                            CreateUnit("Shadow", blue_5, x, y, zz + 1, false, false, false, home);

                        if (i == 6)
                            CreateUnit("Shadow", blue_6, x, y, zz + 1, false, false, false, home);

                        if (i == 7)
                            CreateUnit("Shadow", blue_Ms, x, y, zz + 1, false, false, false, home);

                    }

                    if (PlayerPrefs.GetString("unitsColour") == "blue")
                    {

                        if (i == 0)
                            CreateUnit("Shadow", red_Ts, x, y, zz + 1, false, false, false, home);

                        if (i == 1)
                            CreateUnit("Shadow", red_1, x, y, zz + 1, false, false, false, home);

                        if (i == 2)
                            CreateUnit("Shadow", red_2, x, y, zz + 1, false, false, false, home);

                        if (i == 3)
                            CreateUnit("Shadow", red_3, x, y, zz + 1, false, false, false, home);

                        if (i == 4)
                            CreateUnit("Shadow", red_4, x, y, zz + 1, false, false, false, home);

                        if (i == 5)
                            CreateUnit("Shadow", red_5, x, y, zz + 1, false, false, false, home);

                        if (i == 6)
                            CreateUnit("Shadow", red_6, x, y, zz + 1, false, false, false, home);

                        if (i == 7)
                            CreateUnit("Shadow", red_Ms, x, y, zz + 1, false, false, false, home);

                    }

                }

                // PlayerPrefs "battleSize" is read again here rather than the battleSize field.
                // One tagged shadow is drawn per unit the opponent starts with; for example, rank
                // 3 at battle size 1 gives 5 copies.
                if (j < numberOfUnitsDefaultArray[i, PlayerPrefs.GetInt("battleSize")])
                {

                    // Shadows take the opponent's colour: blue when the player is red, red when
                    // the player is blue.
                    if (PlayerPrefs.GetString("unitsColour") == "red")
                    {

                        if (i == 0)
                            CreateUnit("ShadowT", blue_Ts, x, y, zz, false, false, false, home);

                        if (i == 1)
                            CreateUnit("Shadow1", blue_1, x, y, zz, false, false, false, home);

                        if (i == 2)
                            CreateUnit("Shadow2", blue_2, x, y, zz, false, false, false, home);

                        if (i == 3)
                            CreateUnit("Shadow3", blue_3, x, y, zz, false, false, false, home);

                        if (i == 4)
                            CreateUnit("Shadow4", blue_4, x, y, zz, false, false, false, home);

                        if (i == 5)
                            CreateUnit("Shadow5", blue_5, x, y, zz, false, false, false, home);

                        if (i == 6)
                            CreateUnit("Shadow6", blue_6, x, y, zz, false, false, false, home);

                        if (i == 7)
                            CreateUnit("ShadowM", blue_Ms, x, y, zz, false, false, false, home);

                    }

                    if (PlayerPrefs.GetString("unitsColour") == "blue")
                    {
                        if (i == 0)
                            CreateUnit("ShadowT", red_Ts, x, y, zz, false, false, false, home);

                        if (i == 1)
                            CreateUnit("Shadow1", red_1, x, y, zz, false, false, false, home);

                        if (i == 2)
                            CreateUnit("Shadow2", red_2, x, y, zz, false, false, false, home);

                        if (i == 3)
                            CreateUnit("Shadow3", red_3, x, y, zz, false, false, false, home);

                        if (i == 4)
                            CreateUnit("Shadow4", red_4, x, y, zz, false, false, false, home);

                        if (i == 5)
                            CreateUnit("Shadow5", red_5, x, y, zz, false, false, false, home);

                        if (i == 6)
                            CreateUnit("Shadow6", red_6, x, y, zz, false, false, false, home);

                        if (i == 7)
                            CreateUnit("ShadowM", red_Ms, x, y, zz, false, false, false, home);

                    }


                }

        }

    }



}
	
	/// <summary>
	/// Builds a unit or a shadow from a sprite at a screen point. z is the distance from the camera
	/// passed to ScreenToWorldPoint. The object is named and tagged with tagName, and Unity throws
	/// if that tag is not defined in the project. Only names other than the nine shadow tags get
	/// DragPlayer, GameplaySounds and an AudioSource, and DragPlayer and GameplaySounds are given a
	/// reference back to this object.
	/// </summary>
	public void  CreateUnit (string tagName, Sprite spriteName , int x, int y, float z, bool fromHome, bool withCollider, bool withParent, GameObject parent){
		
		bool addColliders = true;

		
		GameObject t = new GameObject(tagName);
		t.AddComponent("SpriteRenderer");
		
		((SpriteRenderer)t.GetComponent(typeof(SpriteRenderer))).sprite = spriteName;
		
		// withCollider and withParent are compared with a local true, so each one means "add" when
		// it is true.
		if (withCollider == addColliders){
			t.AddComponent("BoxCollider2D");
		}
		
		t.tag=tagName;
		
		t.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(x, y, z));
		
		if (tagName != "Shadow" && tagName != "ShadowT" && tagName != "ShadowM" && tagName != "Shadow1" && tagName != "Shadow2" && tagName != "Shadow3" && tagName != "Shadow4" && tagName != "Shadow5" && tagName != "Shadow6" ){
			
			t.AddComponent("DragPlayer");
			((DragPlayer)t.GetComponent(typeof(DragPlayer))).otherGameObject = gameObject;
			((DragPlayer)t.GetComponent(typeof(DragPlayer))).fromHome = fromHome;
			
			t.AddComponent("GameplaySounds");
			((GameplaySounds)t.GetComponent(typeof(GameplaySounds))).otherGameObject = gameObject;
			t.AddComponent("AudioSource");
		}



		// parent is dereferenced only when withParent is true.
		if (withParent == addColliders) t.transform.parent = parent.transform;


		// Reading material gives this renderer its own material copy, so lowering alpha to 0.15
		// fades only this object. Only the exact tag "Shadow" is faded, not "ShadowT" and the
		// others.
		if (tagName == "Shadow") {
			float newAlpha = 0.15f;

			Color colorOfUnit = t.renderer.material.color;
			colorOfUnit.a = newAlpha;
			t.renderer.material.color = colorOfUnit;
		}

	}

	/// <summary>
	/// Instantiates an animated prefab as a unit. Unlike CreateUnit, it adds DragPlayer,
	/// GameplaySounds and an AudioSource whatever the tag.
	/// </summary>
	public void  CreateAnimatedUnit (string tagName, GameObject prefab, int x, int y, int z, bool fromHome, bool withCollider, bool withParent, GameObject parent){
		
		bool addColliders = true;
		
		curPosition = Camera.main.ScreenToWorldPoint(new Vector3(x, y, z));
		
		// The prefab is first placed with z as a raw world depth. The position set further down
		// then replaces it with the converted screen point, so the final depth is z in front of
		// the camera.
		clone = (GameObject) Instantiate (prefab, new Vector3(curPosition.x, curPosition.y,
		                                                       z), Quaternion.identity);
		
		clone.transform.tag = tagName;
		
		if (withCollider == addColliders){
			// The collider is a fixed 1-by-1 box in local units, so its world size follows the
			// prefab's scale.
			clone.AddComponent("BoxCollider2D");
			((BoxCollider2D)clone.GetComponent(typeof(BoxCollider2D))).size = new Vector2(1f, 1f);
		}
		
		clone.AddComponent("DragPlayer");
		((DragPlayer)clone.GetComponent(typeof(DragPlayer))).otherGameObject = gameObject;
		((DragPlayer)clone.GetComponent(typeof(DragPlayer))).fromHome = fromHome;
		
		clone.AddComponent("GameplaySounds");
		((GameplaySounds)clone.GetComponent(typeof(GameplaySounds))).otherGameObject = gameObject;
		clone.AddComponent("AudioSource");
		
				
		clone.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(x, y, z));
		
		if (withParent == addColliders) clone.transform.parent = parent.transform;
		
	}
	
	/// <summary>
	/// Marks a battlefield cell. With animation false, it places a static sprite with the given tag
	/// at the cell's centre, at the field's z minus 2. With animation true, it hands the cell's
	/// pixel position, its indices and canAttack to glossyObject instead. newX and newY here are a
	/// row index and a column index into battlefieldArray, and they hide the fields of the same
	/// name.
	/// </summary>
	public void MakeGlossy (int newX, int newY, bool animation, bool canAttack, Sprite spriteName, string tagName){
		
		bool giveGlossies = true;
		
		if (animation == false){			
			areaNewElement = new GameObject("new");
			areaNewElement.AddComponent("SpriteRenderer");
			
			((SpriteRenderer)areaNewElement.GetComponent(typeof(SpriteRenderer))).sprite = spriteName;
			
			areaNewElement.tag = tagName;
			
			// battlefieldArray stores pixel positions, so the cell centre is converted at depth 0
			// and z is set separately.
			curPosition = Camera.main.ScreenToWorldPoint(new Vector3 (battlefieldArray[newX, newY].posX, battlefieldArray[newX, newY].posY, 0));
			
			areaNewElement.transform.position = new Vector3(curPosition.x, curPosition.y, field.transform.position.z - 2);
		}
				
		if (animation == giveGlossies){
			glossyObject.glossy = true;
			glossyObject.canAttack = canAttack;
			glossyObject.posX = battlefieldArray[newX, newY].posX;
			glossyObject.posY = battlefieldArray[newX, newY].posY;
			glossyObject.endI = newX;
			glossyObject.endJ = newY;
		}

	}
	
	/// <summary>
	/// Destroys every active object carrying tagName. Destroy takes effect at the end of the frame,
	/// so another search later in the same frame still finds those objects.
	/// </summary>
	public void  ClearGlossy (string tagName){
		toDestroy = GameObject.FindGameObjectsWithTag (tagName);
		
		for( int a = 0; a < toDestroy.GetLength(0); a++ )
			Destroy (toDestroy[a]);
	}
	
	/// <summary>
	/// Destroys only the tagged objects whose world x and y exactly equal those of the converted
	/// screen point. The comparison is exact float equality, so an object placed from different
	/// pixel values is not matched.
	/// </summary>
	public void  ClearGlossyFromPosition  (string tagName, int posX, int posY){
		
		toDestroy = GameObject.FindGameObjectsWithTag (tagName);
		
		curPosition = Camera.main.ScreenToWorldPoint(new Vector3(posX, posY, 0));
		
		for( int a = 0; a < toDestroy.GetLength(0); a++ )

			if (toDestroy[a].transform.position.x == curPosition.x)
				if (toDestroy[a].transform.position.y == curPosition.y)

					Destroy (toDestroy[a]);
		
	}

	/// <summary>
	/// First fight stage. It shows the Player2 unit that takes part, then starts the 2-second wait
	/// before FightPart2. The new object is drawn at depth 18 without a collider or parent.
	/// </summary>
	public void  FightPart1 (int startI, int startJ, int endI, int endJ, int attackX, int attackY){
		
		float z;
		
		z = 18f;
		
		// Whichever cell belongs to Player2 gives player2InFight its tag; if both did, the end
		// cell would win.
		if (battlefieldArray[startI, startJ].state == "Player2")
			glossyObject.player2InFight = battlefieldArray[startI, startJ].tag;

		if (battlefieldArray[endI, endJ].state == "Player2")
			glossyObject.player2InFight = battlefieldArray[endI, endJ].tag;
		
		// On Player2's turn, the object carrying that tag at the attack point is removed before
		// the new drawing is added.
		if (currentMove == "Player2"){
			ClearGlossyFromPosition (glossyObject.player2InFight, attackX, attackY);

		}
		
		int newX = 0;
		int newY = 0;
		string newTag = null;
		
		// On Player1's turn, the unit is drawn at the defender's cell with the defender's tag, and
		// the "AreaWillAttack" markers are removed. On Player2's turn, it is drawn at the attack
		// point with the attacker's tag.
		if (currentMove == "Player1"){
			ClearGlossy ("AreaWillAttack");
			
			newX = battlefieldArray[endI, endJ].posX;
			newY = battlefieldArray[endI, endJ].posY;
			newTag = battlefieldArray[endI, endJ].tag;
		}
		
		if (currentMove == "Player2") {
			newX = attackX;
			newY = attackY;
			newTag = battlefieldArray[startI, startJ].tag;
			
		}
		
		// The opponent's colour is used: blue pieces for a red player and red pieces for a blue
		// player. T and M use animated prefabs, with z cast to int.
		if (PlayerPrefs.GetString("unitsColour") == "red") {

            if (newTag == "T")
                CreateAnimatedUnit("T", blue_T, newX, newY, (int)z, false, false, false, home);

			if (newTag == "1")
				CreateUnit("1", blue_1, newX, newY, 18f, false, false, false, home);
			
			if (newTag == "2")
				CreateUnit("2", blue_2, newX, newY, 18f, false, false, false, home);
			
			if (newTag == "3")
				CreateUnit ("3", blue_3, newX, newY, 18f, false, false, false, home);
			
			if (newTag == "4")
				CreateUnit("4", blue_4, newX, newY, 18f, false, false, false, home);
			
			if (newTag == "5")
				CreateUnit("5", blue_5, newX, newY, 18f, false, false, false, home);
			
			if (newTag == "6")
				CreateUnit("6", blue_6, newX, newY, 18f, false, false, false, home);

            if (newTag == "M")
                CreateAnimatedUnit("M", blue_M, newX, newY, (int)z, false, false, false, home);

        }
		
		if (PlayerPrefs.GetString("unitsColour") == "blue"){    

			if (newTag == "T")
                CreateAnimatedUnit("T", red_T, newX, newY, (int)z, false, false, false, home);

			if (newTag == "1")
				CreateUnit("1", red_1, newX, newY, 18f, false, false, false, home);
			
			if (newTag == "2")
				CreateUnit("2", red_2, newX, newY, 18f, false, false, false, home);
			
			if (newTag == "3")
				CreateUnit ("3", red_3, newX, newY, 18f, false, false, false, home);
			
			if (newTag == "4")
				CreateUnit("4", red_4, newX, newY, 18f, false, false, false, home);
			
			if (newTag == "5")
				CreateUnit("5", red_5, newX, newY, 18f, false, false, false, home);
			
			if (newTag == "6")
				CreateUnit("6", red_6, newX, newY, 18f, false, false, false, home);

            if (newTag == "M")
                CreateAnimatedUnit("M", red_M, newX, newY, (int)z, false, false, false, home);

        }
		
		// Update checks this flag right after this stage in the same frame, so the delay starts
		// counting at once.
		waitSomeTime1 = true;

	}
	
		//main magic
	public void FightPart2 (int startI, int startJ, int endI, int endJ, int attackX, int attackY){
		// Second fight stage. It decides the fight from the two cells' tags and owners, updates
		// the unit counts, and either sets up the result for the animation code or ends the game.
		// The attacker's side is taken from the start cell's owner; if that is neither player,
		// attacker and defender keep their sides from the previous fight.
		bool gameHasEnd = true;

		attacker.tag = battlefieldArray[startI,startJ].tag;
		defender.tag = battlefieldArray[endI,endJ].tag;
		
		if (battlefieldArray[startI,startJ].state == "Player1"){
			attacker.state = "Player1";
			defender.state = "Player2";
		}
		else if (battlefieldArray[startI,startJ].state == "Player2") {
			attacker.state = "Player2";
			defender.state = "Player1";
		}
		
		
		// int.Parse throws on "T" or "M", so only numbered units can reach this stage as
		// attackers.
		attackerPower = int.Parse (attacker.tag);
		
		// A mine ends the fight as a draw with a defender power of 0. The attacker's side loses
		// one unit, and the mine side's count is untouched.
		if (defender.tag == "M"){
			fightResult = "draw";
			defenderPower = 0;

            if (PlayerPrefs.GetInt("sounds") == 1)
                ((GameplaySounds)gameObject.GetComponent(typeof(GameplaySounds))).ElectricalShock();

            //___________SCORE
            if (attacker.state == "Player1")
                player1Units--;
            else
                player2Units--;
		}
		
		else if (defender.tag == "T"){
			
			// Reaching the "T" ends the game at once: defeat if it belonged to Player1, victory if
			// it belonged to Player2. fightResult is not set here, and the animation block below
			// is skipped because gameEnd is true.
			if (defender.state == "Player1")
				gameResult = "defeat";
			
			if (defender.state == "Player2")
				gameResult = "victory";
			
			gameEnd = true;
		
		}
		
		else {
			
			// The higher rank wins, except that a 1 attacking a 6 wins. For example, 3 against 5
			// loses and costs the attacker's side a unit, while 1 against 6 costs the defender's
			// side one.
			defenderPower = int.Parse (defender.tag);
			
			if (attackerPower > defenderPower){
				fightResult = "attacker";   

                //______________________SCORE
                if (attacker.state == "Player1")
                    player2Units--;
                else
                    player1Units--;
			}
			
			if (attackerPower < defenderPower){
				
				if (attackerPower == 1 && defenderPower == 6){
					fightResult = "attacker"; 

                    //_______________________SCORE
                    if (attacker.state == "Player1")
                        player2Units--;
                    else
                        player1Units--;
				}
				else{
					fightResult = "defender";

                    //_________________________SCORE
                    if (attacker.state == "Player1")
                        player1Units--;
                    else
                        player2Units--;
				}
			}
			
			// Equal ranks remove one unit from each side.
			if (attackerPower == defenderPower){
				fightResult = "draw";
				//CLEAR SCORE OF UNITS
				player1Units--;
				player2Units--;
			}
			
		}
		
        // ___________________________FINISH GAME DECISION
		if (player1Units == 0 || player2Units == 0){
			
			// If a draw empties both sides at once, the second test runs last and the result is
			// "victory". For example, 1 against 1 with one unit on each side leaves both counts at
			// 0.
			if (player1Units == 0)
				gameResult = "defeat";
			
			if (player2Units == 0)
				gameResult = "victory";
			
		gameEnd = true;
		}

             
        //+++++++++++++++++++++++++++++++++++++++++++
        //ENGINE FOR ANIMATION OF FIGHT RESULTS AND END GAME BANNER
		if (gameEnd == false){
			if (attacker.state == "Player1" && fightResult == "attacker"){
				variablesForFight.looser = "Player2defender";
				variablesForFight.tag = battlefieldArray[endI, endJ].tag;
				variablesForFight.endFight = true;
				
                AddDestroyedUnit(battlefieldArray[endI, endJ].tag, PlayerPrefs.GetInt("battleSize"));
			}
			
			
			if (attacker.state == "Player1" && fightResult == "defender"){
				variablesForFight.looser = "Player1attacker";
				variablesForFight.tag = battlefieldArray[startI, startJ].tag;
				variablesForFight.endFight = true; 
			}
			
			if (attacker.state == "Player1" && fightResult == "draw"){

                // isMine records whether the draw was against a mine.
                if (defender.tag == "M")
                    variablesForFight.isMine = true;
                else
                    variablesForFight.isMine = false;

                variablesForFight.looser = "Player1Player2";
				variablesForFight.tag = battlefieldArray[startI, startJ].tag;
				variablesForFight.endFight = true;

                AddDestroyedUnit(battlefieldArray[startI, startJ].tag, PlayerPrefs.GetInt("battleSize"));
			}
			
			if (attacker.state == "Player2" && fightResult == "attacker"){
				variablesForFight.looser = "Player1defender";
				variablesForFight.tag = battlefieldArray[endI, endJ].tag;
				variablesForFight.endFight = true; 
			}
			
			if (attacker.state == "Player2" && fightResult == "defender"){
				variablesForFight.looser = "Player2attacker";
				variablesForFight.tag = battlefieldArray[startI, startJ].tag;
				variablesForFight.endFight = true;

                AddDestroyedUnit(battlefieldArray[startI, startJ].tag, PlayerPrefs.GetInt("battleSize"));

            }
			
			if (attacker.state == "Player2" && fightResult == "draw"){

                if (defender.tag == "M")
                    variablesForFight.isMine = true;
                else
                    variablesForFight.isMine = false;

                variablesForFight.looser = "Player2Player1";
				variablesForFight.tag = battlefieldArray[startI, startJ].tag;
				variablesForFight.endFight = true; 

                AddDestroyedUnit(battlefieldArray[endI, endJ].tag, PlayerPrefs.GetInt("battleSize"));
			}
			
			
		}
		//++++++++++++++++++++++++++++++++++++++++++++++
		
		
		if (gameEnd == gameHasEnd){
			
			// When the game ends, the result's victory or defeat sound plays if music is on. That
			// result's OFF banner is then shown and its collider enabled, so the touch raycast in
			// Update can hit it.
			gameEndInfo.AddComponent("SpriteRenderer");
			
			
			if (gameResult == "victory"){

                if (PlayerPrefs.GetInt("music") == 1)
                    GetComponent<EndGameSounds>().PlayVictorySound();
                
				victoryBannerOFF.renderer.enabled = true; 
				victoryBannerOFF.collider2D.enabled = true;
			}
			
			if (gameResult == "defeat"){
                if (PlayerPrefs.GetInt("music") == 1)
                    GetComponent<EndGameSounds>().PlayDefeatSound();

				defeatBannerOFF.renderer.enabled = true; 
				defeatBannerOFF.collider2D.enabled = true;
			}
			
		}
		
	}//end of FightPart2
	
	/// <summary>
	/// Third fight stage. It writes the result into battlefieldArray and adds the beaten unit's
	/// rank to the score of the winning colour. It then either hands a winning attacker on through
	/// startFlow and attackerObject, or passes the turn. Each branch matches the attacker side and
	/// fightResult that FightPart2 left.
	/// </summary>
	public void FightPart3 (int startI, int startJ, int endI, int endJ, int attackX, int attackY){
		
		if (attacker.state == "Player1" && fightResult == "attacker"){
			//REFRESH BATTLEFIELD____! 	
			battlefieldArray[startI, startJ].state = "Empty" ;
			
			battlefieldArray[endI, endJ].state = "Player1";
			battlefieldArray[endI, endJ].tag = battlefieldArray[startI, startJ].tag;
			
			// With the player red, Player1's points go to scoreP1; with the player blue, they go
			// to scoreP2. Beating a 4 as red adds 4 to scoreP1.
			if (PlayerPrefs.GetString("unitsColour") == "red")
				scoreP1 +=defenderPower;
			else
				scoreP2 +=defenderPower;
			
			// The winner is searched for among the objects with its tag, by exact x and y at the
			// attack point. In this branch currentMove is left unchanged.
			toDestroy = GameObject.FindGameObjectsWithTag (battlefieldArray[startI, startJ].tag);
			
			
			curPosition = Camera.main.ScreenToWorldPoint(new Vector3(attackX, attackY, 0));
			
			for( int a = 0; a < toDestroy.GetLength(0); a++ ){
				
				if (toDestroy[a].transform.position.x == curPosition.x)
					if (toDestroy[a].transform.position.y == curPosition.y){
						waitWithMoveChange = false;
						startFlow = true;
						attackerObject = toDestroy [a];
					}
			}	
		}
		
		if (attacker.state == "Player1" && fightResult == "defender"){
			
			//REFRESH BATTLEFIELD____! 
			battlefieldArray[startI, startJ].state = "Empty" ;
			
			if (PlayerPrefs.GetString("unitsColour") == "red")
				scoreP2 +=attackerPower;
			else
				scoreP1 +=attackerPower;
			
			
			// Entries for the defender's cell are dropped from moveList.
			for (int i = 0; i < moveList.Count; i++){
				objectCoordinates = (Coordinates)moveList[i];
				if (objectCoordinates.areaI == endI && objectCoordinates.areaJ == endJ){
					moveList.RemoveAt (i);
				}
			}
			
			// Removes the object FightPart1 drew at the defender's cell and draws red_Back or
			// blue_Back there instead, with the same tag, at depth 19.
			ClearGlossyFromPosition (battlefieldArray[variablesForFight.endI, variablesForFight.endJ].tag, battlefieldArray[variablesForFight.endI, variablesForFight.endJ].posX,
			                         battlefieldArray[variablesForFight.endI, variablesForFight.endJ].posY);

            if (PlayerPrefs.GetString("unitsColour") == "red")
				CreateUnit(battlefieldArray[variablesForFight.endI, variablesForFight.endJ].tag, blue_Back, battlefieldArray[variablesForFight.endI, variablesForFight.endJ].posX,
		           battlefieldArray[variablesForFight.endI, variablesForFight.endJ].posY, 19f, false, false, false, home);
			
			if (PlayerPrefs.GetString("unitsColour") == "blue")
				CreateUnit(battlefieldArray[variablesForFight.endI, variablesForFight.endJ].tag, red_Back, battlefieldArray[variablesForFight.endI, variablesForFight.endJ].posX,
		           battlefieldArray[variablesForFight.endI, variablesForFight.endJ].posY, 19f, false, false, false, home);
			
			// The turn passes to Player2, and the markers swap so that the other colour's ON
			// marker shows.
			waitWithMoveChange = false;
			currentMove = "Player2";

			if (PlayerPrefs.GetString("unitsColour") == "red") {
				redON.renderer.enabled = false;
				redOFF.renderer.enabled = true;
				blueON.renderer.enabled = true;
				blueOFF.renderer.enabled = false;
			}
			
			else{
				redON.renderer.enabled = true;
				redOFF.renderer.enabled = false;
				blueON.renderer.enabled = false;
				blueOFF.renderer.enabled = true;
			}
			
		}
		
		if (attacker.state == "Player1" && fightResult == "draw"){
			
			//REFRESH BATTLEFIELD____! 	
			battlefieldArray[startI, startJ].state = "Empty" ;
			battlefieldArray[endI, endJ].state = "Empty";

			for (int i = 0; i < moveList.Count; i++){
				objectCoordinates = (Coordinates)moveList[i];
				if (objectCoordinates.areaI == endI && objectCoordinates.areaJ == endJ){
					moveList.RemoveAt (i);
				}
			}
			
			// Against a mine, the mine owner's colour gets the attacker's rank. Between equal
			// ranks both scores grow by the same amount; 4 against 4 adds 4 to each.
			if (defender.tag == "M")
				if (PlayerPrefs.GetString("unitsColour") == "red")
					scoreP2 +=attackerPower;
				else
					scoreP1 +=attackerPower;
			
			else{
				scoreP1 +=defenderPower;
				scoreP2 +=attackerPower;
			}
			

			// Objects tagged "lightning" are removed after a draw.
			toDestroy = GameObject.FindGameObjectsWithTag ("lightning");

			if (toDestroy.GetLength(0) > 0){

				for( int a = 0; a < toDestroy.GetLength(0); a++ )
					Destroy (toDestroy[a]);
				
			}
			
			waitWithMoveChange = false;
			currentMove = "Player2";
			
			if (PlayerPrefs.GetString("unitsColour") == "red") {
				redON.renderer.enabled = false;
				redOFF.renderer.enabled = true;
				blueON.renderer.enabled = true;
				blueOFF.renderer.enabled = false;
			}
			
			else{
				redON.renderer.enabled = true;
				redOFF.renderer.enabled = false;
				blueON.renderer.enabled = false;
				blueOFF.renderer.enabled = true;
			}
		}
		
		if (attacker.state == "Player2" && fightResult == "attacker"){
			
			//REFRESH BATTLEFIELD____! 	
			battlefieldArray[startI, startJ].state = "Empty" ;
			
			// Player2's winner takes the defender's cell under its own tag.
			battlefieldArray[endI, endJ].state = "Player2";
			battlefieldArray[endI, endJ].tag = battlefieldArray[startI, startJ].tag;

			for (int i = 0; i < moveList.Count; i++){
				objectCoordinates = (Coordinates)moveList[i];
				if (objectCoordinates.areaI == endI && objectCoordinates.areaJ == endJ){
					moveList.RemoveAt (i);
				}
			}
			
			if (PlayerPrefs.GetString("unitsColour") == "red")
				scoreP2 +=defenderPower;
			else
				scoreP1 +=defenderPower;
			
			toDestroy = GameObject.FindGameObjectsWithTag (battlefieldArray[startI, startJ].tag);
			
			curPosition = Camera.main.ScreenToWorldPoint(new Vector3(attackX, attackY, 0));
			
			for( int a = 0; a < toDestroy.GetLength(0); a++ ){
				
				if (toDestroy[a].transform.position.x == curPosition.x)
					if (toDestroy[a].transform.position.y == curPosition.y){
						waitWithMoveChange = false;  
						startFlow = true;
						
						attackerObject = toDestroy [a];
					}
			}	
		}
		
		if (attacker.state == "Player2" && fightResult == "defender"){
			//REFRESH BATTLEFIELD____! 
			battlefieldArray[startI, startJ].state = "Empty" ;

			if (PlayerPrefs.GetString("unitsColour") == "red")
				scoreP1 +=attackerPower;
			else
				scoreP2 +=attackerPower;
			
			currentMove = "Player1";

			if (PlayerPrefs.GetString("unitsColour") == "red") {
				redON.renderer.enabled = true;
				redOFF.renderer.enabled = false;
				blueON.renderer.enabled = false;
				blueOFF.renderer.enabled = true;
			}
			
			else{
				redON.renderer.enabled = false;
				redOFF.renderer.enabled = true;
				blueON.renderer.enabled = true;
				blueOFF.renderer.enabled = false;
			}
			
			// Back on Player1's turn, the colliders of the numbered units, and of T and M during
			// preparation, are switched on again.
			TurnOnCollider2D();
			
		}
		
		
		if (attacker.state == "Player2" && fightResult == "draw"){
			
			//REFRESH BATTLEFIELD____! 	
			battlefieldArray[startI, startJ].state = "Empty" ;
			battlefieldArray[endI, endJ].state = "Empty";

			for (int i = 0; i < moveList.Count; i++){
				objectCoordinates = (Coordinates)moveList[i];
				if (objectCoordinates.areaI == endI && objectCoordinates.areaJ == endJ){
					moveList.RemoveAt (i);
				}
			}
			
			if (defender.tag == "M")
				if (PlayerPrefs.GetString("unitsColour") == "red")
					scoreP1 +=attackerPower;
				else
					scoreP2 +=attackerPower;
			
			else{
				scoreP1 +=defenderPower;
				scoreP2 +=attackerPower;
			}
			
			toDestroy = GameObject.FindGameObjectsWithTag ("lightning");

			if (toDestroy.GetLength(0) > 0){
				
				for( int a = 0; a < toDestroy.GetLength(0); a++ )
					Destroy (toDestroy[a]);
				
			}
			
			waitWithMoveChange = false;
			currentMove = "Player1";
			
			if (PlayerPrefs.GetString("unitsColour") == "red") {
				redON.renderer.enabled = true;
				redOFF.renderer.enabled = false;
				blueON.renderer.enabled = false;
				blueOFF.renderer.enabled = true;
			}
			
			else {
				redON.renderer.enabled = false;
				redOFF.renderer.enabled = true;
				blueON.renderer.enabled = true;
				blueOFF.renderer.enabled = false;
			}
			
			TurnOnCollider2D();
		}
		
		// "Hide" objects are removed at the end of every branch.
		ClearGlossy ("Hide");
		
	} //end of FightPart3
	
	/// <summary>
	/// Adds frame time to the shared timer until timeToWait is reached. It then clears
	/// waitSomeTime1, resets the timer and raises readyForFightPart2. A 2-second wait at 60 frames
	/// per second takes about 120 frames of counting plus the frame that fires.
	/// </summary>
	public void  TimeDelay1 (float timeToWait){
		
		if (timer >= timeToWait){
			waitSomeTime1 = false;
			timer = 0;
			readyForFightPart2 = true;
		}
		
		else{
			timer += Time.deltaTime;
		}
		
	}
	
	/// <summary>
	/// The same countdown for the second wait. When the game has ended, the third stage is not
	/// raised, so the board stays as FightPart2 left it.
	/// </summary>
	public void TimeDelay2 (float timeToWait){
		
		if (timer >= timeToWait){
			waitSomeTime2 = false;
			timer = 0;
			if (gameEnd == false)
				readyForFightPart3 = true;
		}
		
		else{
			timer += Time.deltaTime;
		}
		
	}
	


	/// <summary>
	/// Fills an 8-by-3 count table. The rows are T, ranks 1 to 6 and M, in the home's column order,
	/// and the columns are the three battle sizes. The totals are 16, 22 and 28 units for sizes 0,
	/// 1 and 2. No entry is above 6, the number of stack slots per home column, and none is 0, so
	/// with these values Start's countdown reaches 0 and breaks for every type.
	/// </summary>
	public void DefaultNumberOfUnits (int[,] array){
		array[0,0] = 1;   
		array[0,1] = 1;
		array[0,2] = 1;   
		
		array[1,0] = 2;   
		array[1,1] = 2;   
		array[1,2] = 3;   
		
		array[2,0] = 2;   
		array[2,1] = 3;   
		array[2,2] = 4;   
		
		array[3,0] = 3;   
		array[3,1] = 5;
		array[3,2] = 6;   
		
		array[4,0] = 2;   
		array[4,1] = 3;
		array[4,2] = 4;   
		
		array[5,0] = 1;   
		array[5,1] = 2;
		array[5,2] = 3;   
		
		array[6,0] = 1;   
		array[6,1] = 1;
		array[6,2] = 1;   
		
		array[7,0] = 4;   
		array[7,1] = 5;
		array[7,2] = 6;   
		
	}

	/// <summary>
	/// Adds one to the given rank's count entry for the battle size. It then rewrites that rank's
	/// label as the default minus the entry, over the default; a default of 5 with an entry of 0
	/// before the call shows 4/5. "T" and any other tag change nothing.
	/// </summary>
	public void AddDestroyedUnit (string tag, int battleSize){

		if (tag == "1"){
			numberOfUnitsArray[1, battleSize] = numberOfUnitsArray[1, battleSize] + 1; 
			left1.text = (numberOfUnitsDefaultArray[1, battleSize] - numberOfUnitsArray[1, battleSize]).ToString () + "/" +
												numberOfUnitsDefaultArray[1, battleSize].ToString ();
		}
		
		if (tag == "2"){
			numberOfUnitsArray[2, battleSize] = numberOfUnitsArray[2, battleSize] + 1; 
			left2.text = (numberOfUnitsDefaultArray[2, battleSize] - numberOfUnitsArray[2, battleSize]).ToString () + "/" +
												numberOfUnitsDefaultArray[2, battleSize].ToString ();
		}
		
		if (tag == "3"){
			numberOfUnitsArray[3, battleSize] = numberOfUnitsArray[3, battleSize] + 1; 
			left3.text = (numberOfUnitsDefaultArray[3, battleSize] - numberOfUnitsArray[3, battleSize]).ToString () + "/" +
												numberOfUnitsDefaultArray[3, battleSize].ToString ();
		}
		
		if (tag == "4"){
			numberOfUnitsArray[4, battleSize] = numberOfUnitsArray[4, battleSize] + 1;  
			left4.text = (numberOfUnitsDefaultArray[4, battleSize] - numberOfUnitsArray[4, battleSize]).ToString () + "/" +
												numberOfUnitsDefaultArray[4, battleSize].ToString ();
		}
		
		if (tag == "5"){
			numberOfUnitsArray[5, battleSize] = numberOfUnitsArray[5, battleSize] + 1;  
			left5.text = (numberOfUnitsDefaultArray[5, battleSize] - numberOfUnitsArray[5, battleSize]).ToString () + "/" +
												numberOfUnitsDefaultArray[5, battleSize].ToString ();
		}
		
		if (tag == "6"){
			numberOfUnitsArray[6, battleSize] = numberOfUnitsArray[6, battleSize] + 1;  
			left6.text = (numberOfUnitsDefaultArray[6, battleSize] - numberOfUnitsArray[6, battleSize]).ToString () + "/" +
												numberOfUnitsDefaultArray[6, battleSize].ToString ();
		}
		
		if (tag == "M"){
			numberOfUnitsArray[7, battleSize] = numberOfUnitsArray[7, battleSize] + 1;  
			leftM.text = (numberOfUnitsDefaultArray[7, battleSize] - numberOfUnitsArray[7, battleSize]).ToString () + "/" +
												numberOfUnitsDefaultArray[7, battleSize].ToString ();
		}

	}

	/// <summary>
	/// Shows every label as full, n over n, from the default table and makes the labels visible
	/// after Main hid them. battleSize arrives as a System.Object and is unboxed with (int), so it
	/// must hold a boxed int or the cast throws. "T" is written as 1/1, which matches its default
	/// count at every size.
	/// </summary>
	public void BeginingNumberOfUnits (System.Object battleSize){

		leftT.text = "1/1";
		
		left1.text = numberOfUnitsDefaultArray[1, (int)battleSize].ToString () + "/" +
			numberOfUnitsDefaultArray[1, (int)battleSize].ToString ();

		left2.text = numberOfUnitsDefaultArray[2, (int)battleSize].ToString () + "/" +
			numberOfUnitsDefaultArray[2, (int)battleSize].ToString ();

		left3.text = numberOfUnitsDefaultArray[3, (int)battleSize].ToString () + "/" +
			numberOfUnitsDefaultArray[3, (int)battleSize].ToString ();

		left4.text = numberOfUnitsDefaultArray[4, (int)battleSize].ToString () + "/" +
			numberOfUnitsDefaultArray[4, (int)battleSize].ToString ();

		left5.text = numberOfUnitsDefaultArray[5, (int)battleSize].ToString () + "/" +
			numberOfUnitsDefaultArray[5, (int)battleSize].ToString ();

		left6.text = numberOfUnitsDefaultArray[6, (int)battleSize].ToString () + "/" +
			numberOfUnitsDefaultArray[6, (int)battleSize].ToString ();

		leftM.text = numberOfUnitsDefaultArray[7, (int)battleSize].ToString () + "/" +
			numberOfUnitsDefaultArray[7, (int)battleSize].ToString ();

		left1.enabled = true;
		left2.enabled = true;
		left3.enabled = true;
		left4.enabled = true;
		left5.enabled = true;
		left6.enabled = true;
		leftM.enabled = true;
		leftT.enabled = true;
		
	}

	public void UpdateNumberOfUnits (string tag, int battleSize){
	}

    /// <summary>
    /// Re-enables the 2D colliders of every active object tagged "1" to "6", and of "T" and "M"
    /// objects while preparationState is true; objects without a collider are skipped. It uses the
    /// public otherGameObject field as its loop variable, so afterwards that field holds the last
    /// object handled.
    /// </summary>
    public void TurnOnCollider2D() {


        bool opponentsINFO = true;

        GameObject[] toTurnOn;

        // a runs from 1 to 6, giving the tags of the numbered ranks.
        for (int a = 1; a < 7; a++) { 
            toTurnOn = GameObject.FindGameObjectsWithTag (a.ToString ());
            for (int b = 0; b < toTurnOn.GetLength (0); b++) {
                otherGameObject = toTurnOn [b];
                if (otherGameObject.collider2D)
                    otherGameObject.collider2D.enabled = true;
            
            }
        }
		if (preparationState == opponentsINFO){
			
			toTurnOn = GameObject.FindGameObjectsWithTag ("T");
			for( int a = 0; a < toTurnOn.GetLength(0); a++ ){
				otherGameObject = toTurnOn[a];
				if (otherGameObject.collider2D)
					otherGameObject.collider2D.enabled = true;
				
			}
			
			toTurnOn = GameObject.FindGameObjectsWithTag ("M");
			for( int a = 0; a < toTurnOn.GetLength(0); a++ ){
				otherGameObject = toTurnOn[a];
				if (otherGameObject.collider2D)
					otherGameObject.collider2D.enabled = true;
			}
			
		}
		
	}//end of  TurnOnCollider2D	

	
	// _________________________________________________FUNCTIONS___
	
	// _________________________________________________ONGUI_______________________________
	
	void  OnGUI (){

		// OnGUI can run several times per frame; each call copies the two score counters into
		// their texts.
		scorePlayer1.text = scoreP1.ToString();
		scorePlayer2.text = scoreP2.ToString();

	}//end of ONGUI
	
	// _________________________________________________ONGUI_______________________________
	
	// _________________________________________________UPDATE_______________________________

	void  Update (){

        //_________________FOR FIGHT PART 1
        bool activate = true;
        // The stages are checked in this order within one frame, so a delay that ends during this
        // Update fires its stage in the same Update.
        if (readyForFightPart1 == activate)
        {
			FightPart1 (variablesForFight.startI, variablesForFight.startJ, variablesForFight.endI, variablesForFight.endJ, (int)variablesForFight.attackX, (int)variablesForFight.attackY);
			readyForFightPart1 = false;
		}
		

		bool timeOut = true;

		// Both waits use the same timer: 2 seconds before FightPart2 and 0.8 seconds before
		// FightPart3.
		if (waitSomeTime1 == timeOut)
			TimeDelay1(2f);
		
		
        //____________________FOR FIGHT PART 2
		if (readyForFightPart2 == activate){
			FightPart2(variablesForFight.startI,variablesForFight.startJ,variablesForFight.endI,variablesForFight.endJ,(int)variablesForFight.attackX, (int)variablesForFight.attackY);
			readyForFightPart2 = false;
		}




		
		if (waitSomeTime2 == timeOut)
			TimeDelay2(0.8f);
		


        //_____________________FOR FIGHT PART 3
        if (readyForFightPart3 == activate)
        {
			FightPart3(variablesForFight.startI,variablesForFight.startJ,variablesForFight.endI,variablesForFight.endJ,(int)variablesForFight.attackX,(int)variablesForFight.attackY);
			readyForFightPart3 = false;
		}


        //_______________________. VICTORY BANNER LOGICS ON BEGIN TOUCH

      if (Input.touchCount > 0)
      {
        // Only the first touch is read. Its Began phase records the hit and shows the pressed
        // banner. Its Ended phase restores the normal banner and leaves for "MainMenu" when the
        // recorded hit was that banner.
        if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
          var wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
          var touchPos = new Vector2(wp.x, wp.y);

          // Casts a ray straight down from the touch point; the result stays in the hit field
          // until the touch ends.
          hit = Physics2D.Raycast(touchPos, -Vector2.up);

          if (hit.collider == victoryBannerOFF.collider2D && gameEnd == activate && gameResult == "victory")
          {
            if (PlayerPrefs.GetInt("sounds") == 1)
              GetComponent<ClickSounds>().ClickSound();

            victoryBannerOFF.renderer.enabled = false;
            victoryBannerON.renderer.enabled = true;
          }

          if (hit.collider == defeatBannerOFF.collider2D && gameEnd == activate && gameResult == "defeat")
          {
            if (PlayerPrefs.GetInt("sounds") == 1)
              GetComponent<ClickSounds>().ClickSound();

            defeatBannerOFF.renderer.enabled = false;
            defeatBannerON.renderer.enabled = true;
          }

        }
      }

      //_______________________. VICTORY BANNER LOGICS ON END TOUCH
      if (Input.touchCount > 0){

        if (Input.GetTouch(0).phase == TouchPhase.Ended)
        {

          // gameEnd is not checked here. gameResult stays a single space until the game ends, so
          // nothing happens during play.
          if (gameResult == "victory")
          {
            victoryBannerOFF.renderer.enabled = true;
            victoryBannerON.renderer.enabled = false;
            if (hit.collider == victoryBannerOFF.collider2D)
            {
              victoryBannerOFF.renderer.enabled = false;
              victoryBannerOFF.collider2D.enabled = false;

              // The banner's collider is switched off before the "MainMenu" scene is loaded.
              Application.LoadLevel("MainMenu");
            }
          }

          if (gameResult == "defeat")
          {
            defeatBannerOFF.renderer.enabled = true;
            defeatBannerON.renderer.enabled = false;

            if (hit.collider == defeatBannerOFF.collider2D)
            {
              defeatBannerOFF.renderer.enabled = false;
              defeatBannerOFF.collider2D.enabled = false;

              Application.LoadLevel("MainMenu");
            }
          }

        }


      }
    
		
	}//end of update 
	
	/// <summary>
	/// Allocates the shared state that Start and the fight stages use: the end-game holder object,
	/// the fight coordinates, the glossy marker data, the battlefield and home arrays, and both
	/// count tables. Start indexes these arrays, so this must run before Start. The count labels
	/// stay hidden until BeginingNumberOfUnits shows them.
	/// </summary>
	public void Main() {

		gameEndInfo = new GameObject("gameEndInfo");
		

		
		variablesForFight = new VariablesForFight(0, 0, 0, 0, 0, 0, " ", " ", false, false);
		glossyObject = new WillGlossy();
		glossyObject.glossy = false;
		glossyObject.posX = 0;
		glossyObject.posY = 0;
		glossyObject.clear = false;
		
		// [rows, columns] from the float sizes; the defaults of 10 and 8 give a 10-by-8 grid.
		battlefieldArray = new Area[(int)heightInRows, (int)widthInColums];
		playerHomeArray = new PlayerHome [8, 6];
		
		// Every home slot gets a placeholder, so the slots Start leaves untouched are never null.
		for (int i = 0; i < 8 ;i++){
			for (int j = 0; j < 6; j++){				
				PlayerHome temp = new PlayerHome (false, false, 0, 0);
				playerHomeArray[i, j] = temp;				
			}
		}
		
		numberOfUnitsArray = new int[8, 3]; // all unit's actual number
		numberOfUnitsDefaultArray = new int[8, 3];
		numberOfUnitsArray = new int[8, 3]; 
		
		
		// The actual counts and the defaults are separate arrays filled from the same table, so
		// changing one leaves the other unchanged.
		DefaultNumberOfUnits (numberOfUnitsArray);
		DefaultNumberOfUnits (numberOfUnitsDefaultArray);

		player2ForMove = new ForMove (new Vector3(0,0,0),new Vector3(0,0,0), null);
		player1Treasure.tag = "T";

        left1.enabled = false;
        left2.enabled = false;
        left3.enabled = false;
        left4.enabled = false;
        left5.enabled = false;
        left6.enabled = false;
        leftM.enabled = false;
        leftT.enabled = false;

    }//end of MAIN
	
}//end of whole game
