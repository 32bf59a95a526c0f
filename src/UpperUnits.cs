/*
 * Sizes and positions an upper sliding panel from the camera's view of the screen. It also runs a
 * random button that lays out Player1's pieces on the lower rows of the GameEngine grid, and a
 * start button that ends this layout stage. Awake scales and places the panel sprites and buttons.
 * Update reads touch 0, keeps the RaycastHit2D from the touch's Began phase and acts on it in the
 * Ended phase, then slides the panel down or up by a fixed step each frame. State is shared with
 * GameEngine through its flags, battlefieldArray and moveList, so Main must set ge before the
 * first Update runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UpperUnits : MonoBehaviour {

	public GameObject anotherGameObject;
	/// <summary>
	/// Assigned only in Main; Update dereferences it on every frame, starting with its first
	/// statement.
	/// </summary>
	private GameEngine ge;

	public GameObject upperMenuTexture;
	public GameObject upperMenuTab;
	public GameObject upperMenuFrame;
	public GameObject upperUnitsPlace;

	private Vector3 screenLeftBottom;
	private Vector3 screenRightTop;
	private float screenHeightGlobal;
	private float screenWidthGlobal;

	/// <summary>
	/// World height left after the score strip and ad strip are removed. For example, a
	/// 10-unit-tall screen of 1000 px gives an ad strip of 0.5, a score strip of 1 and 8.5 here.
	/// </summary>
	private float gamePartHeightGlobal;

	/// <summary>
	/// Scratch value reused throughout Awake; which sprite it holds at each point decides the
	/// offsets computed after it.
	/// </summary>
	private Sprite sprite;
	private float spriteHeightGlobal;
	private float spriteWidthGlobal;
	private float frameHeightScale;
	private float frameWidthScale;
	private float scorePartHeightGlobal;

	private float adPartHeightGlobal;

	private float scoreRatio = 0.1f; // wysokość menu
	/// <summary>
	/// A pixel height, turned into world units in Awake by multiplying by screenHeightGlobal /
	/// Screen.height.
	/// </summary>
	private float adPartHeightPx = 50f; 
	/// <summary>
	/// The tab's width as a fraction of the screen width; its height follows the sprite's aspect.
	/// </summary>
	private float tabScale = 0.2f;
	/// <summary>
	/// Kept as a field so the Ended phase, usually a later frame, is compared against the collider
	/// found at Began.
	/// </summary>
	private RaycastHit2D hit;

	public GameObject text;
	private bool openMenu;
	private bool closeMenu;
	/// <summary>
	/// World y of the line just below the score strip; the tab must sit exactly at this y for a tap
	/// to open the panel.
	/// </summary>
	private float startPosition;
	/// <summary>
	/// The y the opening slide snaps to; tapping the tab closes the panel only when the tab is
	/// exactly at this y.
	/// </summary>
	private float stopPosition;
	
	/// <summary>
	/// World units moved per frame while sliding; the step is not scaled by Time.deltaTime, so the
	/// slide speed follows the frame rate.
	/// </summary>
	private float verticalChange = 0.6f;
	
	private float buttonHeight;
	private float buttonWidth;
	private float buttonStartPosition;
	public GameObject startButtonOFF;
	public GameObject startButtonON;
	public GameObject randomButtonOFF;
	public GameObject randomButtonON;
	
	/// <summary>
	/// Set when the letsStart flag is consumed; it gates the tab, the start button and the slide
	/// code.
	/// </summary>
	private bool readyToPlay;
	
	private GameObject[] toDestroy;
	
	/// <summary>
	/// Set when the start button is released; from then on the random-button block is skipped and
	/// tab closing is allowed.
	/// </summary>
	private bool justStarted;
	
	private GameObject[] makeShadow;
	
	/// <summary>
	/// Stays 0 until the first opening slide reparents the shadows; nothing here resets it, so the
	/// reparenting happens once.
	/// </summary>
	private int counter;
	
	/// <summary>
	/// Scratch reference written by DeleteUnits and also passed to the unit-creation calls.
	/// </summary>
	private GameObject newObject;
	private Sprite spriteName;
	private GameObject objectName;
	
	/// <summary>
	/// Coordinates of empty cells from row 6 to the last row that are still free for placement.
	/// </summary>
	private ArrayList possiblePositionList = new ArrayList();
	/// <summary>
	/// Coordinates to strike from possiblePositionList; emptied after each strike pass.
	/// </summary>
	private ArrayList toDeleteList = new ArrayList();
	
	private Coordinates newPlace; // współrzędne punktu w tablicy tablicy wykluczonych

	public GUIStyle singlePlayerStyle;


	public void Awake() {
		// The two screen corners in world units; every size and position in Awake is derived from
		// them.
		screenLeftBottom = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
		screenRightTop = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		screenWidthGlobal = screenRightTop.x - screenLeftBottom.x;
		screenHeightGlobal =  screenRightTop.y - screenLeftBottom.y;
		// Converts the pixel height to world units, e.g. 50 * 10 / 1000 = 0.5 for a 10-unit, 1000
		// px screen.
		adPartHeightGlobal = adPartHeightPx * screenHeightGlobal/ Screen.height;
		scorePartHeightGlobal = (screenHeightGlobal) * scoreRatio;
		gamePartHeightGlobal = (screenHeightGlobal) - (scorePartHeightGlobal + adPartHeightGlobal);
		
		Vector3 vector;
		
		// Puts this object at y 0; the children placed below use world positions, not local ones.
		vector = transform.position;
		vector.y = 0;
		transform.position = vector;
		
		sprite = upperMenuTexture.GetComponent<SpriteRenderer>().sprite;
		//menu tło
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
		// The scale that makes the sprite half the screen height, e.g. 10 / 2 / 2 = 2.5 for a
		// 2-unit sprite. The same value is used for x, so the aspect ratio is kept.
		frameHeightScale = (screenHeightGlobal/2)/(spriteHeightGlobal);
		vector = upperMenuTexture.transform.localScale;
		vector.y = frameHeightScale;
		upperMenuTexture.transform.localScale = vector;
	
		vector = upperMenuTexture.transform.localScale;
		vector.x = frameHeightScale;
		upperMenuTexture.transform.localScale = vector;
		
		vector = upperMenuTexture.transform.position;
		vector.x = 0; // ustawione na start
		upperMenuTexture.transform.position = vector;
		
		vector = upperMenuTexture.transform.position;
		vector.y = 0; // ustawione na start
		upperMenuTexture.transform.position = vector;
		
		//menu obramowanie
		sprite = upperMenuFrame.GetComponent<SpriteRenderer> ().sprite;
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
		// The frame is stretched on each axis separately: half the screen high and the full width
		// wide, so its aspect ratio is not kept.
		frameHeightScale = screenHeightGlobal / 2 / (spriteHeightGlobal);

		vector = upperMenuFrame.transform.localScale;
		vector.y = frameHeightScale;
		upperMenuFrame.transform.localScale = vector;
		
		spriteWidthGlobal = sprite.bounds.max.x - sprite.bounds.min.x;
		frameWidthScale = screenWidthGlobal/(spriteWidthGlobal);

		vector = upperMenuFrame.transform.localScale;
		vector.x = frameWidthScale;
		upperMenuFrame.transform.localScale = vector;
		
		vector = upperMenuFrame.transform.position;
		vector.x = 0; // ustawione na start
		upperMenuFrame.transform.position = vector;
		
		vector = upperMenuFrame.transform.position;
		vector.y = 0; // ustawione na start
		upperMenuFrame.transform.position = vector;
		
		//tło za jednostkami
		sprite = upperUnitsPlace.GetComponent<SpriteRenderer> ().sprite;
		spriteWidthGlobal = sprite.bounds.max.x - sprite.bounds.min.x;
		frameWidthScale = screenWidthGlobal/(spriteWidthGlobal);
		
		vector = upperUnitsPlace.transform.localScale;
		vector.x = frameWidthScale;
		upperUnitsPlace.transform.localScale = vector;

		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
		frameHeightScale = screenHeightGlobal / 2 / (spriteHeightGlobal);
		// Saved because frameHeightScale is overwritten later while this value is still needed for
		// the button offsets.
		float unitsPlaceHeightScale = frameHeightScale;

		vector = upperUnitsPlace.transform.localScale;
		vector.y = frameHeightScale;
		upperUnitsPlace.transform.localScale = vector;
		
		
		vector = upperUnitsPlace.transform.position;
		vector.x = 0; // ustawione na start
		upperUnitsPlace.transform.position = vector;
		
		vector = upperUnitsPlace.transform.position;
		vector.y = 0; // ustawione na start
		upperUnitsPlace.transform.position = vector;
		
		//tło taba
		
		sprite = upperMenuTab.GetComponent<SpriteRenderer> ().sprite;
		spriteWidthGlobal = sprite.bounds.max.x - sprite.bounds.min.x;
		// The same scale is applied to x and y, so the tab is 0.2 of the screen width and its
		// height follows the sprite.
		frameWidthScale = screenWidthGlobal/(spriteWidthGlobal) * tabScale;
		
		vector = upperMenuTab.transform.localScale;
		vector.x = frameWidthScale;
		upperMenuTab.transform.localScale = vector;
		
		vector = upperMenuTab.transform.localScale;
		vector.y = frameWidthScale;
		upperMenuTab.transform.localScale = vector;
		
		vector = upperMenuTab.transform.position;
		// Equivalent to the left edge plus 4% of the screen width.
		vector.x = screenRightTop.x - screenWidthGlobal * 0.96f;
		upperMenuTab.transform.position = vector;
		
		vector = upperMenuTab.transform.position;
		vector.y = 0; // ustawione na start
		upperMenuTab.transform.position = vector;
		
		// For example, a top at y 5 with a score strip of 1 gives 4.
		startPosition = screenRightTop.y - scorePartHeightGlobal;
		
		upperMenuTab.collider2D.enabled = true;
		
		//rozmiar i pozycja grafik przycisków start
		buttonWidth = Screen.width * 0.5f * screenHeightGlobal/Screen.height;		
		buttonHeight = buttonWidth * 0.3f ;
		
		buttonStartPosition = screenRightTop.y - scorePartHeightGlobal;
		
		vector = startButtonOFF.transform.position;
		// At this point sprite is still the tab's sprite from the tab block, so the offset is the
		// tab sprite's height times the units-place scale times 0.8.
		vector.y = buttonStartPosition - (sprite.bounds.max.y - sprite.bounds.min.y) * unitsPlaceHeightScale * 0.8f;
		startButtonOFF.transform.position = vector;
		
		vector = startButtonOFF.transform.position;
		vector.x = 0;
		startButtonOFF.transform.position = vector;
		
		vector = startButtonON.transform.position;
		vector.y = buttonStartPosition - (sprite.bounds.max.y - sprite.bounds.min.y) * unitsPlaceHeightScale * 0.8f;
		startButtonON.transform.position = vector;
		
		vector = startButtonON.transform.position;
		vector.x = 0;
		startButtonON.transform.position = vector;
		
		sprite = startButtonOFF.GetComponent<SpriteRenderer>().sprite;
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
		// Uniform scale that gives the start images a height of buttonHeight.
		frameHeightScale = buttonHeight/spriteHeightGlobal;
		vector = startButtonOFF.transform.localScale;
		vector.y = frameHeightScale;
		startButtonOFF.transform.localScale = vector;
		
		vector = startButtonOFF.transform.localScale;
		vector.x = frameHeightScale;
		startButtonOFF.transform.localScale = vector;
		
		vector = startButtonON.transform.localScale;
		vector.y = frameHeightScale;
		startButtonON.transform.localScale = vector;
		
		vector = startButtonON.transform.localScale;
		vector.x = frameHeightScale;
		startButtonON.transform.localScale = vector;
		
		// Both start images stay hidden until the letsStart block shows the OFF image.
		startButtonOFF.renderer.enabled = false;
		startButtonON.renderer.enabled = false;
		
		//przyciski random
		buttonWidth = Screen.width * 0.15f * screenHeightGlobal / Screen.height;		
		buttonHeight = buttonWidth;
		
		
		buttonStartPosition = screenRightTop.y - scorePartHeightGlobal;
		
		vector = randomButtonOFF.transform.position;
		// Here sprite is the start button's sprite, assigned just before the start buttons were
		// scaled, so the random buttons sit at 0.16 of that height times the units-place scale
		// below the line.
		vector.y = buttonStartPosition - (sprite.bounds.max.y - sprite.bounds.min.y) * unitsPlaceHeightScale * 0.16f;
		randomButtonOFF.transform.position = vector;
		
		vector = randomButtonOFF.transform.position;
		vector.x = 0;
		randomButtonOFF.transform.position = vector;
		
		vector = randomButtonON.transform.position;
		vector.y = buttonStartPosition - (sprite.bounds.max.y - sprite.bounds.min.y) * unitsPlaceHeightScale * 0.16f;
		randomButtonON.transform.position = vector;
		
		vector = randomButtonON.transform.position;
		vector.x = 0;
		randomButtonON.transform.position = vector;
		
		sprite = randomButtonOFF.GetComponent<SpriteRenderer>().sprite;
		spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
		frameHeightScale = buttonHeight/spriteHeightGlobal;
		vector = randomButtonOFF.transform.localScale;
		vector.y = frameHeightScale;
		randomButtonOFF.transform.localScale = vector;
		
		vector = randomButtonOFF.transform.localScale;
		vector.x = frameHeightScale;
		randomButtonOFF.transform.localScale = vector;
		
		vector = randomButtonON.transform.localScale;
		vector.y = frameHeightScale;
		randomButtonON.transform.localScale = vector;
		
		vector = randomButtonON.transform.localScale;
		vector.x = frameHeightScale;
		randomButtonON.transform.localScale = vector;
		
		randomButtonOFF.renderer.enabled = true;
		randomButtonON.renderer.enabled = false;
		
		//parent
		
		randomButtonOFF.transform.parent = transform;
		randomButtonON.transform.parent = transform;
		
		randomButtonOFF.collider2D.enabled = true;
		
	}
	
	/// <summary>
	/// Destroys only the objects whose z is below -6 or whose y is below 0; all others are left in
	/// place. Destroy takes effect at the end of the frame.
	/// </summary>
	private void DeleteUnits(GameObject[] toDestroy) {
		for(int i = 0; i < toDestroy.GetLength(0); i++) {
			newObject = toDestroy[i];
			if ( ( newObject.transform.position.z < -6 ) || ( newObject.transform.position.y < 0 ) ) {
				Destroy(toDestroy[i]);
			}
		}
	}
	/// <summary>
	/// Random.value includes both 0 and 1, so the result covers lower..upper inclusive, with each
	/// end half as likely as the inner values. For example, MyRandom(7,9) gives 7 below 0.25, 8
	/// from 0.25 to 0.75 (0.5 rounds to even) and 9 above that. When lower equals upper, it returns
	/// lower.
	/// </summary>
	private int MyRandom(int lower, int upper) {
		return (int) Mathf.Round(Random.value*(upper-lower)+lower);
	}
	
	
	public void Update() {
		// The entry x handed to both creation calls; it is cast to int for the animated units.
		float enterPositionX = 19f;
		
		// Consumes the flag. The random layout sets it at its end, so this block runs on the frame
		// after a layout.
		if (ge.letsStart == true) {
			ge.homeCleared = false; 
			ge.letsStart = false;
			readyToPlay = true;
			startButtonOFF.renderer.enabled = true;
			
			// Detaches the numbered pieces from their parents; the T and M pieces are not
			// included.
			toDestroy = GameObject.FindGameObjectsWithTag("1");
			for(int ii = 0; ii < toDestroy.GetLength(0); ii++ ) {
				toDestroy[ii].transform.parent = null;
			}
			toDestroy = GameObject.FindGameObjectsWithTag("2");
			for(int ii = 0; ii < toDestroy.GetLength(0); ii++ ) {
				toDestroy[ii].transform.parent = null;
			}
			toDestroy = GameObject.FindGameObjectsWithTag("3");
			for(int ii = 0; ii < toDestroy.GetLength(0); ii++ ) {
				toDestroy[ii].transform.parent = null;
			}
			toDestroy = GameObject.FindGameObjectsWithTag("4");
			for(int ii = 0; ii < toDestroy.GetLength(0); ii++ ) {
				toDestroy[ii].transform.parent = null;
			}
			toDestroy = GameObject.FindGameObjectsWithTag("5");
			for(int ii = 0; ii < toDestroy.GetLength(0); ii++ ) {
				toDestroy[ii].transform.parent = null;
			}
			toDestroy = GameObject.FindGameObjectsWithTag("6");
			for(int ii = 0; ii < toDestroy.GetLength(0); ii++ ) {
				toDestroy[ii].transform.parent = null;
			}
			while (ge.moveList.Count != 0) ge.moveList.RemoveAt(0);
		}
		
		Vector3 mousePosi;
		Vector2 rayOrigin; 
		Vector3 vector;
		
		// The random button is only handled until the start button has been released.
		if (justStarted == false) {
			if (Input.touchCount>0) {
				if(Input.GetTouch(0).phase == TouchPhase.Began) {
					
					mousePosi = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
					rayOrigin = new Vector2(mousePosi.x,mousePosi.y);
			
					// Casts a ray downward from the touch point and keeps the first collider it
					// hits for the Ended phase.
					hit = Physics2D.Raycast (rayOrigin, -Vector2.up);
					if (hit.collider == (randomButtonOFF.collider2D) ) {
						// The click sound plays only when the sounds preference is 1.
						if (PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
						randomButtonOFF.renderer.enabled = false;
						randomButtonON.renderer.enabled = true;
					}
				}
			}
			if (Input.touchCount>0) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended) {
					// Uses the hit from Began, so a press that started on the button counts
					// wherever the finger lifts.
					if (hit.collider == (randomButtonOFF.collider2D) ) {
						randomButtonOFF.renderer.enabled = true;
						randomButtonON.renderer.enabled = false;
						//zeruj
						toDestroy = GameObject.FindGameObjectsWithTag("1");
						DeleteUnits(toDestroy);
						toDestroy = GameObject.FindGameObjectsWithTag("2");
						DeleteUnits(toDestroy);
						toDestroy = GameObject.FindGameObjectsWithTag("3");
						DeleteUnits(toDestroy);
						toDestroy = GameObject.FindGameObjectsWithTag("4");
						DeleteUnits(toDestroy);
						toDestroy = GameObject.FindGameObjectsWithTag("5");
						DeleteUnits(toDestroy);
						toDestroy = GameObject.FindGameObjectsWithTag("6");
						DeleteUnits(toDestroy);
						toDestroy = GameObject.FindGameObjectsWithTag("T");
						DeleteUnits(toDestroy);
						toDestroy = GameObject.FindGameObjectsWithTag("M");
						DeleteUnits(toDestroy);
						
						// Returns every Player1 cell to Empty so the new layout starts from a
						// blank half.
						for( int i = 0; i < ge.heightInRows; i++ ) {
							for( int j = 0; j < ge.widthInColums; j++ ) {
								if( ge.battlefieldArray[i,j].state == "Player1" ) ge.battlefieldArray[i,j].state = "Empty";
							}
						}
						int pos1, pos2;
						
						// Picks the T cell at row 7 to 9 and column 0 to 7, with the end values
						// half as likely.
						pos1 = MyRandom(7,9);
						pos2 = MyRandom(0,7);
						
						// Replaces the cell with a new Area that keeps posX and posY and is marked
						// as Player1's T.
						Area pos = new Area(ge.battlefieldArray[pos1,pos2].posX, ge.battlefieldArray[pos1,pos2].posY, "Player1", "T");
						ge.battlefieldArray[pos1,pos2] = pos;
						//dodaj wpis do tablicy wykluczeń
						while (possiblePositionList.Count != 0) possiblePositionList.RemoveAt(0);
						for( int i = 6; i < ge.heightInRows; i++ ) {
							for( int j = 0; j < ge.widthInColums; j++ ) {
								if( ge.battlefieldArray[i,j].state == "Empty" ) possiblePositionList.Add ( new Coordinates(i,j,"M") );
							}
						}
						
						Coordinates toDelete = new Coordinates(pos1, pos2, "M");
						// Strikes the two diagonal cells below T, within row 9 and column 7. In
						// columns 0, 1, 6 and 7 it also strikes the left and right neighbours, and
						// the upper diagonals when that row is at least 6. For example, T at (8,0)
						// strikes (9,1), (8,1) and (7,1).
						if (toDelete.areaJ - 1 >= 0 && toDelete.areaI + 1 <= 9) {
							toDeleteList.Add( new Coordinates(toDelete.areaI+1, toDelete.areaJ-1, "M") );
						}
						if (toDelete.areaJ + 1 <= 7 && toDelete.areaI + 1 <= 9) {
							toDeleteList.Add( new Coordinates(toDelete.areaI+1, toDelete.areaJ+1, "M") );
						}
						if ( ( pos2 <= 1 )||( pos2 >= 6 ) ) {
							if (toDelete.areaJ - 1 >= 0) {
								toDeleteList.Add( new Coordinates(toDelete.areaI, toDelete.areaJ-1, "M") );
								if (toDelete.areaI - 1 >= 6) toDeleteList.Add( new Coordinates(toDelete.areaI-1, toDelete.areaJ-1, "M") );
							}
							if (toDelete.areaJ + 1 <= 7) {
								toDeleteList.Add( new Coordinates(toDelete.areaI, toDelete.areaJ+1, "M") );
								if (toDelete.areaI - 1 >= 6) toDeleteList.Add( new Coordinates(toDelete.areaI-1, toDelete.areaJ+1, "M") );
							}
						}
						{
							Coordinates del = null;
							Coordinates poss = null;
							// Each cell appears in possiblePositionList at most once, so each
							// struck coordinate matches at most one entry. Skipping the item that
							// RemoveAt shifts into index n therefore cannot miss a match.
							for (int m = 0; m < toDeleteList.Count; m++) {
								del = (Coordinates) toDeleteList[m];
								for (int n = 0; n < possiblePositionList.Count; n++) {
									poss = (Coordinates) possiblePositionList[n];
									if ( (del.areaI == poss.areaI) && (del.areaJ == poss.areaJ) ) {
										possiblePositionList.RemoveAt(n);
									}
								}
							}
					
							while (toDeleteList.Count != 0) toDeleteList.RemoveAt(0);
						
						}
						
						// The mine count comes from row 7 of the default table, in the column
						// given by the battleSize preference; a count of 0 places none. Each pass
						// needs a non-empty list, because with 0 entries MyRandom(0,-1) returns 0
						// or -1, and neither is a valid index.
						for(int i = ge.numberOfUnitsDefaultArray[7,PlayerPrefs.GetInt("battleSize")]; i != 0; i--)
						{
							int posit = MyRandom(0, possiblePositionList.Count -1);
						
							toDelete = (Coordinates) possiblePositionList[posit];
							
							pos = new Area(ge.battlefieldArray[toDelete.areaI,toDelete.areaJ].posX, ge.battlefieldArray[toDelete.areaI,toDelete.areaJ].posY, "Player1", "M");
							ge.battlefieldArray[toDelete.areaI,toDelete.areaJ] = pos;
							// The mine's own cell is struck as well, since list entries are not
							// updated when the cell's state changes.
							toDeleteList.Add( toDelete );
							
							//doatkowe usunięcia dla dołu i góry
							if (toDelete.areaJ - 1 >= 0) {
								if ( (toDelete.areaJ <=1) || (toDelete.areaJ >= 6) )
									toDeleteList.Add( new Coordinates(toDelete.areaI, toDelete.areaJ-1, "M") );
								if (toDelete.areaI -1 >= 6) toDeleteList.Add( new Coordinates(toDelete.areaI-1, toDelete.areaJ-1, "M") );
								if (toDelete.areaI +1 <= 9) toDeleteList.Add( new Coordinates(toDelete.areaI+1, toDelete.areaJ-1, "M") );
							}
							if (toDelete.areaJ + 1 <= 7) {
								if ( (toDelete.areaJ <=1) || (toDelete.areaJ >= 6) )
									toDeleteList.Add( new Coordinates(toDelete.areaI, toDelete.areaJ+1, "M") );
								if (toDelete.areaI -1 >= 6) toDeleteList.Add( new Coordinates(toDelete.areaI-1, toDelete.areaJ+1, "M") );
								if (toDelete.areaI +1 <= 9) toDeleteList.Add( new Coordinates(toDelete.areaI+1, toDelete.areaJ+1, "M") );
								
							}
							
							Coordinates del = null;
							Coordinates poss = null;
							for (int m = 0; m < toDeleteList.Count; m++) {
								del = (Coordinates) toDeleteList[m];
								for (int n = 0; n < possiblePositionList.Count; n++) {
									poss = (Coordinates) possiblePositionList[n];
									if ( (del.areaI == poss.areaI) && (del.areaJ == poss.areaJ) ) {
										possiblePositionList.RemoveAt(n);
									
									}
								}
							}
					
							while (toDeleteList.Count != 0) toDeleteList.RemoveAt(0);
						}
						while (possiblePositionList.Count != 0) possiblePositionList.RemoveAt(0);
						for( int i = 6; i < ge.heightInRows; i++ ) {
							for( int j = 0; j < ge.widthInColums; j++ ) {
								if( ge.battlefieldArray[i,j].state == "Empty" ) possiblePositionList.Add ( new Coordinates(i,j,"M") );
							}
						}
						// A copy, so counting down does not change GameEngine's table.
						int [,] numberOfUnitsCopy = new int[8,3];
						ArrayList unitsNumbers = new ArrayList ();
						
						for(int zz = 0; zz < 8; zz++) {
							for (int zzz = 0; zzz <3; zzz++) {
								numberOfUnitsCopy[zz,zzz] = ge.numberOfUnitsDefaultArray[zz,zzz];
							}
						}
						
						// Adds one entry per piece for types 1 to 6. For example, counts of 2 for
						// type 1 and 1 for type 3 contribute 1, 1 and 3.
						for (int xx = 1; xx < 7; xx++) {
							for( ; numberOfUnitsCopy[xx,PlayerPrefs.GetInt("battleSize")] != 0; numberOfUnitsCopy[xx,PlayerPrefs.GetInt("battleSize")]--) 
							{
								unitsNumbers.Add(xx);
							}
						}
						
						// Draws a random remaining type and a random free cell, removing both, so
						// every piece gets its own cell. This needs at least as many free cells as
						// pieces.
						while (unitsNumbers.Count != 0) {
							int randomUnitNumber = MyRandom(0, unitsNumbers.Count -1);
							int unitNumber = (int) unitsNumbers[randomUnitNumber];
							unitsNumbers.RemoveAt(randomUnitNumber);
							
							int posit = MyRandom(0, possiblePositionList.Count -1);
							toDelete = (Coordinates) possiblePositionList[posit];
							possiblePositionList.RemoveAt(posit);
							
							pos = new Area(ge.battlefieldArray[toDelete.areaI,toDelete.areaJ].posX, ge.battlefieldArray[toDelete.areaI,toDelete.areaJ].posY, "Player1", unitNumber.ToString() );
							ge.battlefieldArray[toDelete.areaI,toDelete.areaJ] = pos;
						}
						
						//stwórz tanki i M
						for (int i = 0; i < ge.heightInRows; i++) {
							for (int j = 0; j < ge.widthInColums; j++) {
								if (ge.battlefieldArray[i,j].state == "Player1") {
									// If the colour preference is neither blue nor red, objectName
									// and spriteName keep whatever they last held.
									if (PlayerPrefs.GetString("unitsColour") == "blue") {
									
										if ( ge.battlefieldArray[i,j].tag == "T" ) objectName = ge.blue_T;
										if ( ge.battlefieldArray[i,j].tag == "1" ) spriteName = ge.blue_1;
										if ( ge.battlefieldArray[i,j].tag == "2" ) spriteName = ge.blue_2;
										if ( ge.battlefieldArray[i,j].tag == "3" ) spriteName = ge.blue_3;
										if ( ge.battlefieldArray[i,j].tag == "4" ) spriteName = ge.blue_4;
										if ( ge.battlefieldArray[i,j].tag == "5" ) spriteName = ge.blue_5;
										if ( ge.battlefieldArray[i,j].tag == "6" ) spriteName = ge.blue_6;
										if ( ge.battlefieldArray[i,j].tag == "M" ) objectName = ge.blue_M;
										
									}
									if (PlayerPrefs.GetString("unitsColour") == "red") {
									
										if ( ge.battlefieldArray[i,j].tag == "T" ) objectName = ge.red_T;
										if ( ge.battlefieldArray[i,j].tag == "1" ) spriteName = ge.red_1;
										if ( ge.battlefieldArray[i,j].tag == "2" ) spriteName = ge.red_2;
										if ( ge.battlefieldArray[i,j].tag == "3" ) spriteName = ge.red_3;
										if ( ge.battlefieldArray[i,j].tag == "4" ) spriteName = ge.red_4;
										if ( ge.battlefieldArray[i,j].tag == "5" ) spriteName = ge.red_5;
										if ( ge.battlefieldArray[i,j].tag == "6" ) spriteName = ge.red_6;
										if ( ge.battlefieldArray[i,j].tag == "M" ) objectName = ge.red_M;
										
									}
									// T and M are created as animated objects; numbered pieces are
									// created from sprites.
									if ( (ge.battlefieldArray[i,j].tag == "T") || (ge.battlefieldArray[i,j].tag == "M") ) {
									
										ge.CreateAnimatedUnit(ge.battlefieldArray[i,j].tag, objectName, ge.battlefieldArray[i,j].posX, ge.battlefieldArray[i,j].posY , (int) enterPositionX, false, true, false, newObject);
									} else {

										ge.CreateUnit(ge.battlefieldArray[i,j].tag, spriteName, ge.battlefieldArray[i,j].posX, ge.battlefieldArray[i,j].posY , enterPositionX, false, true, false, newObject);
									}
									
								}
							}
						}
						
						// Hands over to the letsStart block on the next frame, which shows the
						// start button.
						ge.letsStart = true;
					}
					
					// A release after a press that began elsewhere puts the random images back to
					// their unpressed state.
					if (hit.collider != (randomButtonOFF.collider2D) ) {
						randomButtonOFF.renderer.enabled = true;
						randomButtonON.renderer.enabled = false;
					}
				}
			}
		}
		
		if (readyToPlay == true) {
			// Re-evaluated every frame: the tab is disabled while unitsClosed is set and
			// menuClosed is not, or once the game has ended.
			if (ge.unitsClosed == true && !ge.menuClosed) upperMenuTab.collider2D.enabled = false;
			else if (ge.gameEnd == true) upperMenuTab.collider2D.enabled = false;
			else upperMenuTab.collider2D.enabled = true;
	
			if (Input.touchCount>0) { 
				if(Input.GetTouch(0).phase == TouchPhase.Began) {
					
					mousePosi = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
					rayOrigin = new Vector2(mousePosi.x,mousePosi.y);
			
					hit = Physics2D.Raycast (rayOrigin, -Vector2.up);
					
					if (hit.collider == (upperMenuTab.collider2D) ) {
						// Opens only when the tab's y exactly equals startPosition (an exact float
						// comparison).
						if (upperMenuTab.transform.position.y == startPosition) {
							if (PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
							openMenu = true;
						}
					}
			
					// && binds tighter than ||, so the panel closes when the tab is hit at
					// stopPosition after the start, or on any touch Began while ge.unitsLetsClose
					// is set, whatever was hit. The flag is then consumed.
					if (hit.collider == (upperMenuTab.collider2D) && (upperMenuTab.transform.position.y == stopPosition && justStarted == true) || ge.unitsLetsClose == true) {
						if (PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
						closeMenu = true;
						ge.unitsLetsClose = false;
					}
					if (hit.collider == startButtonOFF.collider2D) {
						if (PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
						startButtonOFF.renderer.enabled = false;
						startButtonON.renderer.enabled = true;
					}
				}
			}
			
			if (Input.touchCount>0) { 
				if(Input.GetTouch(0).phase == TouchPhase.Ended) {
					// On release, both button pairs are hidden and their colliders disabled, so
					// they cannot be hit again.
					if (hit.collider == startButtonOFF.collider2D) {
						startButtonOFF.renderer.enabled = false;
						startButtonON.renderer.enabled = false;
						startButtonOFF.collider2D.enabled = false;
						randomButtonOFF.renderer.enabled = false;
						randomButtonON.renderer.enabled = false;
						randomButtonOFF.collider2D.enabled = false;
					
						// The T and M pieces lose their BoxCollider2D and are detached from their
						// parents.
						toDestroy = GameObject.FindGameObjectsWithTag("T");
						for(int ii = 0; ii < toDestroy.GetLength(0); ii++ ) {
							Destroy (toDestroy[ii].GetComponent("BoxCollider2D"));
							toDestroy[ii].transform.parent = null;
							
						}
						
						toDestroy = GameObject.FindGameObjectsWithTag("M");
						for(int ii = 0; ii < toDestroy.GetLength(0); ii++ ) {
							Destroy (toDestroy[ii].GetComponent("BoxCollider2D"));
							toDestroy[ii].transform.parent = null;
						}
						
						//dezaktywuj menu
						ge.preparationState = false;
						justStarted = true;
						closeMenu = true;
						
						StartCoroutine( ge.NewHomePosition() );
						// Resets GameEngine's unit counts for the chosen battle size.
						ge.BeginingNumberOfUnits(PlayerPrefs.GetInt("battleSize"));

						for( int i = 0; i < ge.heightInRows; i++ ) {
							for( int j = 0; j < ge.widthInColums; j++ ) {
								
								// Records T's cell; unless difficulty is 1, it also seeds moveList
								// with that cell, tagged "0".
								if ( ge.battlefieldArray[i,j].state == "Player1" && ge.battlefieldArray[i,j].tag == "T" ) {						
									ge.player1Treasure.areaI = i;
									ge.player1Treasure.areaJ = j;
									if (PlayerPrefs.GetInt("difficulty") != 1) ge.moveList.Add ( new Coordinates(i,j,"0") );
								}
							}
						}
					}
				}
			}
		
			//otwieranie menu
			if (openMenu == true) {
				// Only on the first opening, shadow-tagged objects are parented to upperUnitsPlace
				// so they slide with it.
				if (counter == 0) {
					makeShadow = GameObject.FindGameObjectsWithTag("ShadowT");
					for(int i = 0; i < makeShadow.GetLength(0); i++) {
						makeShadow[i].transform.parent = upperUnitsPlace.transform;
					}
					makeShadow = GameObject.FindGameObjectsWithTag("Shadow1");
					for(int i = 0; i < makeShadow.GetLength(0); i++) {
						makeShadow[i].transform.parent =  upperUnitsPlace.transform;
					}
					makeShadow = GameObject.FindGameObjectsWithTag("Shadow2");
					for(int i = 0; i < makeShadow.GetLength(0); i++) {
						makeShadow[i].transform.parent = upperUnitsPlace.transform;
					}
					makeShadow = GameObject.FindGameObjectsWithTag("Shadow3");
					for(int i = 0; i < makeShadow.GetLength(0); i++) {
						makeShadow[i].transform.parent = upperUnitsPlace.transform;
					}
					makeShadow = GameObject.FindGameObjectsWithTag("Shadow4");
					for(int i = 0; i < makeShadow.GetLength(0); i++) {
						makeShadow[i].transform.parent = upperUnitsPlace.transform;
					}
					makeShadow = GameObject.FindGameObjectsWithTag("Shadow5");
					for(int i = 0; i < makeShadow.GetLength(0); i++) {
						makeShadow[i].transform.parent = upperUnitsPlace.transform;
					}
					makeShadow = GameObject.FindGameObjectsWithTag("Shadow6");
					for(int i = 0; i < makeShadow.GetLength(0); i++) {
						makeShadow[i].transform.parent = upperUnitsPlace.transform;
					}
					makeShadow = GameObject.FindGameObjectsWithTag("ShadowM");
					for(int i = 0; i < makeShadow.GetLength(0); i++) {
						makeShadow[i].transform.parent = upperUnitsPlace.transform;
					}
					makeShadow = GameObject.FindGameObjectsWithTag("Shadow");
					for(int i = 0; i < makeShadow.GetLength(0); i++) {
						makeShadow[i].transform.parent = upperUnitsPlace.transform;
					}
					counter = 1;
					
				}
				
				// Moves down 0.6 per frame until the next step would no longer stay above
				// stopPosition, then snaps to it and clears unitsClosed. For example, from y 2
				// with stop 0: 1.4, 0.8, 0.2, then snap to 0.
				if (!(transform.position.y - verticalChange > stopPosition)) {
					vector = transform.position;
					vector.y = stopPosition;
					transform.position = vector;
					openMenu = false;
					
					ge.unitsClosed = false;
				}
				else {
					vector = transform.position;
					vector.y = transform.position.y - verticalChange;
					transform.position = vector;
				}
			}
			if (closeMenu == true) {
				
				// Rises 0.6 per frame until the next step would reach the line below the score
				// strip, then snaps to startPosition, which is that same value, and sets
				// unitsClosed.
				if (!(transform.position.y + verticalChange < screenRightTop.y - scorePartHeightGlobal)) {
					vector = transform.position;
					vector.y = startPosition;
					transform.position = vector;
					closeMenu = false;
					ge.unitsClosed = true;
				}
				else {
					vector = transform.position;
					vector.y = transform.position.y + verticalChange;
					transform.position = vector;
				}
			}
		}
		
	}
	/// <summary>
	/// Fetches the GameEngine component from anotherGameObject; it must run before the first
	/// Update.
	/// </summary>
	public void Main() {
		ge = (GameEngine)anotherGameObject.GetComponent(typeof(GameEngine));
	}
	
}
