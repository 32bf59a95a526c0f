using System;
using UnityEngine;
using Array = System.Array;
using Debug = UnityEngine.Debug;
using Screen = UnityEngine.Screen;

[Serializable]
public class DragPlayer : MonoBehaviour {
	
	public bool fromHome = true;
	Vector3 screenPoint;
	Vector3 offset;
	Vector3 curScreenPoint;
	Vector3 curPosition;
	Vector3 start = new Vector3(0,0,0);
	Vector3 stop = new Vector3(0,0,0);
	public bool startFlowPlayer1;
	bool endFlowPlayer1;
	bool endFlowPlayer2;
	bool theSamePosition;
	public bool startFlowPlayer1EndFight;
	public bool startFlowPlayer2EndFight;
	float speed = 0.08f;
	GameObject areaNewElement;
	int dist;
	int smallestDistance;
	int endI;
	int endJ;
	int startI;
	int startJ;
	int homeI;
	int homeJ;
	public int newX;
	public int newY;
	int diffXAttackPosition;
	int diffYAttackPosition;
	int attackX;
	int attackY;
	float attackFactor = 0.3f;
	public GameObject otherGameObject;
	GameEngine ge;
	public Possibility[,] possibilityArray;
	public GameObject willMovePrefab;
	Possibility valueP;
	int counter;
	Coordinates _object;

	bool startFlowPlayer2;
	public bool pickUpSound;
	public bool placeUpSound;
	
	public virtual void Start() {
		ge = (GameEngine)otherGameObject.GetComponent(typeof(GameEngine));
		// The move grid is sized rows by columns to match the battlefield, so every index used
		// against battlefieldArray is also valid here.
		possibilityArray = (Possibility[,])Array.CreateInstance(typeof(Possibility),(int)ge.heightInRows, (int)ge.widthInColums);
	}
	
	// interaction between gamer and game, some method from unity to call when you click on unity and not about escape, main menu, setting...
	public virtual void OnMouseDown() {
		if (PlayerPrefs.GetInt("sounds") == 1) {
			((GameplaySounds)((Component)this).GetComponent(typeof(GameplaySounds))).PickUpUnit();
		}

		ge.fromHomeClone = fromHome;

		Screen.showCursor = false;

		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -2));
	

		curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, -2); // -2 just for correct value from ScreenToWorldPoint, some thing that in this case z is not important and finally we get current Position
		
		// area where mouse down
		valueP=new Possibility(false,false,9999);
		for (int i=0; i<ge.heightInRows; i++) {
			for (int j=0; j<ge.widthInColums; j++) {
				possibilityArray[i, j]=valueP; // all impossible move
			}
		}
		// On mouse down this snaps endI/endJ to the nearest cell under the cursor. That cell
		// becomes the start square, and the target stays the same until a drag picks another.
		CalculateDistancesFromMouseDown("mouseDown");
		startI = endI; 
		startJ = endJ;

		newX = endI;
		newY = endJ;
		// while player from home, then check if you can put unit and its if you lost it
		if (fromHome==true) {
			// The home slot is freed as soon as the unit is lifted. The count of full slots below
			// therefore already leaves out the unit in hand.
			ge.playerHomeArray[homeI, homeJ].isFull=false; 
		} else { // from battlefield ok
			if (ge.battlefieldArray[startI, startJ].state==ge.currentMove) {
				// The unit's own square counts as a legal drop, so letting go without moving is
				// always accepted.
				possibilityArray[endI, endJ].canMove=true;
			}
		}

		if (ge.preparationState==true) { // bool time, or later clear the range
			// The home grid is 8 rows by 6 columns. Once no slot is full, homeCleared becomes true
			// and later lets the game start when a placement animation ends.
			if (!ge.homeCleared) { // upose is not cleared, counter has to be more than 0 to make was all has to be done

				counter = 0;
				for (int r=0; r<8; r++) {
					for (int c=0; c<6; c++) {
						if (ge.playerHomeArray[r, c].isFull==true) { // if one unit item on home!
							counter++;
						}
					}
				}
				if (counter>0) {
					ge.homeCleared=false;
				} else {
					ge.homeCleared=true; // all units setup!!! you can go to battlefield and start the game!
				}
			}
			if (fromHome==false) { // move units from battlefield back to home
				if (PlayerPrefs.GetString("unitsColour") == "red") ge.MakeGlossy(newX, newY, false, possibilityArray[newX, newY].canAttack, ge.redStartMove, "AreaStart"); // start area move
				if (PlayerPrefs.GetString("unitsColour") == "blue") ge.MakeGlossy(newX, newY, false, possibilityArray[newX, newY].canAttack, ge.blueStartMove, "AreaStart"); 
			}  
		} else { // not preparationState
			if (ge.battlefieldArray[startI, startJ].state==ge.currentMove) {
				// we have to show where we can go
				if (PlayerPrefs.GetString("unitsColour") == "red") ge.MakeGlossy(newX, newY, false, possibilityArray[newX, newY].canAttack, ge.redStartMove, "AreaStart"); // start area move
				if (PlayerPrefs.GetString("unitsColour") == "blue") ge.MakeGlossy(newX, newY, false, possibilityArray[newX, newY].canAttack, ge.blueStartMove, "AreaStart"); 
			}
		}
		if (ge.preparationState==true) { // bool time, or later clear the range

				// we have to switch on done in current Move for other side, that can set everything and main differences between player1 and 2
			for (int i=6; i<10; i++) { // range for setup units
				for (int j=0; j<8; j++) {
					if (ge.battlefieldArray[i, j].state=="Empty") {
						newX=i;
						newY=j; 
						possibilityArray[newX, newY].canMove=true;
						if (PlayerPrefs.GetString("unitsColour") == "red") ge.MakeGlossy(newX, newY, false, possibilityArray[newX, newY].canAttack, ge.redCanMove, "AreaCanMove");
						if (PlayerPrefs.GetString("unitsColour") == "blue") ge.MakeGlossy(newX, newY, false, possibilityArray[newX, newY].canAttack, ge.blueCanMove, "AreaCanMove"); 
					}
				}
			}
		}
		if (ge.preparationState==false) {// after preparationState
			if (ge.battlefieldArray[startI, startJ].state == ge.currentMove) { // if I can move is because I have the same color as state 
					// Only three neighbours are offered: the row above (startI-1), the left column
					// and the right column. The row below is never checked. Each bounds test keeps
					// the index inside the grid.
					if (startI>0) {
						newX=startI-1;
						newY=startJ; 
						MoveOrAttack();
					}
					if (startJ>0) {
						newX=startI;
						newY=startJ-1; 
						MoveOrAttack();
					}
					if (startJ<ge.widthInColums-1) {
						newX=startI;
						newY=startJ+1; 
						MoveOrAttack();
					}
			} 
		}

 	}
	
	// interaction between gamer and game, some method from unity to call while gamer move mouse (have mouse down) on object, it means on object
	public virtual void OnMouseDrag() {
		if (ge.preparationState==true) {
	 		
			curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0); // z irritation, some things

			curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			transform.position = new Vector3(curPosition.x,curPosition.y, -19.5f);

			// The piece follows the cursor at a fixed z of -19.5, and the target cell is chosen
			// again on every drag frame.
			CalculateDistancesFromMouseDown("mouseDrag");
		}
		if (ge.preparationState==false) {
			// After setup only a piece whose square state matches the side to move can be dragged.
			// Other pieces stay where they are.
			if (ge.battlefieldArray[startI, startJ].state == ge.currentMove) { // if I can move is because I have the same color as state 
				curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0); // z irritation, some things

				curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
				transform.position = new Vector3(curPosition.x,curPosition.y, -19.5f);
				
				CalculateDistancesFromMouseDown("mouseDrag");
			}
		}
 		
	}

	// interaction between gamer and game, some method from unity to call when gamer stop mouse down (mouse up)
	public virtual void OnMouseUp() {
		ge.ClearGlossy("AreaStart");
		ge.ClearGlossy("AreaCanMove");
		ge.ClearGlossy("AreaWillMove");
		ge.ClearGlossy("AreaCanAttack");

 		Screen.showCursor = true;
		ge.waitWithMoveChange=false;
		// Dropping on the start square sets theSamePosition. FlowToPosition then does not hand the
		// turn over, and it turns the colliders back on.
		if (endI==startI && endJ==startJ) {
			theSamePosition=true;
			if(ge.preparationState==true) {
				ge.battlefieldArray[endI, endJ].state="Player1";    // done for player just for colision and moves, preparationState
				if(fromHome==true) {
					fromHome=false;
				}
			}
		} else { 
			if(ge.preparationState==true) { // preparation phase
				if (!fromHome) {
					// The start cell is emptied only when the unit came from the battlefield. A
					// unit from home had no battlefield cell.
					ge.battlefieldArray[startI, startJ].state="Empty"; 
				}
				ge.battlefieldArray[endI, endJ].state="Player1";   // I am from here Coordinates.state="Player1" 
				if (fromHome==true) {
					fromHome=false;
				}
				theSamePosition=false;
			} 

			if (ge.preparationState==false) { 
				if (ge.currentMove == "Player1") {
					theSamePosition=false;
					// When a Player1 unit lands on or before the treasure row, its entry in
					// moveList is replaced. The entry for the start cell is removed first and the
					// new cell is added, so each unit has at most one entry.
					if(endI<=ge.player1Treasure.areaI) { // safe coordinates when unit came to the player1 side
						for (int i=0; i<ge.moveList.Count; i++) { // delete units and coordinates
							_object = ((Coordinates)ge.moveList[i]);
							if (_object.areaI==startI && _object.areaJ==startJ) {
								ge.moveList.RemoveAt(i);
								break;
							}
						}
						ge.moveList.Add(new Coordinates(endI, endJ, ge.battlefieldArray[startI, startJ].tag));
					}
				}
				// A plain move carries the owner state to the target cell and empties the start
				// cell. An attack leaves both cells unchanged at this point.
				if(!possibilityArray[endI, endJ].canAttack) { // only not attack position
					if (ge.battlefieldArray[startI, startJ].state == "Player1") ge.battlefieldArray[endI, endJ].state="Player1";
					if (ge.battlefieldArray[startI, startJ].state == "Player2") ge.battlefieldArray[endI, endJ].state="Player2";
					ge.battlefieldArray[startI, startJ].state="Empty"; 
					ge.player1Attacked=false; // off, because I can atack and move 
				}
				if (possibilityArray[endI, endJ].canAttack==true) { 
					// The attacker stops 30% of the way toward the defender, in screen pixels. For
					// example, start posX 100 and target posX 200 give attackX 130. The int cast
					// truncates toward zero.
					diffXAttackPosition=ge.battlefieldArray[endI, endJ].posX-ge.battlefieldArray[startI, startJ].posX;
					diffYAttackPosition=ge.battlefieldArray[endI, endJ].posY-ge.battlefieldArray[startI, startJ].posY;

					if(diffXAttackPosition==0) attackX=ge.battlefieldArray[startI, startJ].posX; 
					if(diffXAttackPosition>0) { 
						attackX=(int)(ge.battlefieldArray[startI, startJ].posX+attackFactor*diffXAttackPosition); 
					}
					if(diffXAttackPosition<0) { 
						attackX=(int)(ge.battlefieldArray[startI, startJ].posX+attackFactor*diffXAttackPosition); 
					}
					if(diffYAttackPosition==0) attackY=ge.battlefieldArray[startI, startJ].posY; 
					if(diffYAttackPosition>0) { 
						attackY=(int)(ge.battlefieldArray[startI, startJ].posY+attackFactor*diffYAttackPosition); 
					}
					if(diffYAttackPosition<0) { 
						attackY=(int)(ge.battlefieldArray[startI, startJ].posY+attackFactor*diffYAttackPosition); 
					}
					start.x = transform.position.x; // LeftTop position in unity
					start.y = transform.position.y;
					start.z = ge.zDrag;

					stop = Camera.main.ScreenToWorldPoint(new Vector3(attackX, attackY, ge.zStart-1)); // temporary lie

					// waitWithMoveChange stays true through an attack, so the turn does not pass
					// when the approach animation ends. The fight result decides what happens
					// next.
					ge.player1Attacked=true;

					ge.waitWithMoveChange=true;

					startFlowPlayer1=true;

					// These coordinates are kept so that Update can later animate the attacker
					// back from the attack point.
					ge.variablesForFight.startI=startI; // prepare to send to FightPlayerScript
					ge.variablesForFight.startJ=startJ;
					ge.variablesForFight.endI=endI;
					ge.variablesForFight.endJ=endJ;
					ge.variablesForFight.attackX=attackX;
					ge.variablesForFight.attackY=attackY;
				} 
			}  
		}

		// A non-attack drop animates the piece to the target cell centre, and the turn may pass
		// when the animation ends.
		if (!ge.player1Attacked) {
			ge.battlefieldArray[endI, endJ].tag = gameObject.tag;
			start.x = transform.position.x; // LeftTop position in unity
			start.y = transform.position.y;
			start.z = ge.zDrag;  
 			stop = Camera.main.ScreenToWorldPoint(new Vector3(ge.battlefieldArray[endI, endJ].posX, ge.battlefieldArray[endI, endJ].posY, ge.zLie)); 
		
			ge.waitWithMoveChange=false; // if you already set up your turn you can go to give turn to other side
			startFlowPlayer1=true;
 		}

 		if (startFlowPlayer1==true) {
 			// While a piece is animating, colliders on the numbered tags 1 to 6, "T" and "M" are
 			// switched off so no other piece can be picked up. TurnOnCollider2D switches them back
 			// on when the move finishes.
 			gameObject.GetComponent<Collider2D>().enabled=false;
 			ge.currentUnit=gameObject; // current unit when fight will start

			// TURN OFF we don't want to collide with any other objects
			GameObject[] p1_game_obs;
			for (int i=1; i<7; i++) {
				p1_game_obs = GameObject.FindGameObjectsWithTag(i.ToString());
				for (int j=0; j<p1_game_obs.GetLength(0); j++) { 
					otherGameObject=p1_game_obs[j];
 					if(otherGameObject.GetComponent<Collider2D>()) otherGameObject.GetComponent<Collider2D>().enabled=false;
				}
			}
			
			p1_game_obs = GameObject.FindGameObjectsWithTag("T"); 
			for(int j=0; j<p1_game_obs.GetLength(0); j++) { 
				for (int j2=0; j2<(p1_game_obs).GetLength(0); j2++) {
					otherGameObject=p1_game_obs[j2];
					if(otherGameObject.GetComponent<Collider2D>()) otherGameObject.GetComponent<Collider2D>().enabled=false;
				}
			}
			 
			p1_game_obs = GameObject.FindGameObjectsWithTag("M"); 
			for (int j=0; j<p1_game_obs.GetLength(0); j++) { 
				for (int j2=0; j2<p1_game_obs.GetLength(0); j2++) {
					otherGameObject=p1_game_obs[j2];
					if(otherGameObject.GetComponent<Collider2D>()) otherGameObject.GetComponent<Collider2D>().enabled=false;
				}
			}
		}
		
	}
	
	// area where mouse down
	public virtual void CalculateDistancesFromMouseDown(string mouseOperation) { // since drag everything is possible

		if (fromHome==true) { // while player from home, then check if you can put unit and its if you lost it
			smallestDistance=9999;
			for(int i=0; i<8; i++) {
				for (int j=0; j<6; j++) {
					dist = (int)Mathf.Sqrt(Mathf.Pow(ge.playerHomeArray[i, j].posX - curScreenPoint.x, 2) + Mathf.Pow(ge.playerHomeArray[i, j].posY - curScreenPoint.y, 2));
					if (dist<smallestDistance && ge.playerHomeArray[i, j].isFull==true) {
						smallestDistance=dist;
						homeI=i; 
						homeJ=j;
					}
				}
			}
		} else { // from battlefield ok
			smallestDistance=9999;
			for(int i=0; i<8; i++) {
				for (int j=0; j<6; j++) {
					dist = (int)Mathf.Sqrt(Mathf.Pow(ge.playerHomeArray[i, j].posX - curScreenPoint.x, 2) + Mathf.Pow(ge.playerHomeArray[i, j].posY - curScreenPoint.y, 2));
					if (dist<smallestDistance && ge.playerHomeArray[i, j].isFull==true) {
						smallestDistance=dist;
						homeI=i; 
						homeJ=j;
					}
				}
			}
		}
		 
		// field area, change areaIJ in possibility, calculate distance for fields
		for (int i=0; i<ge.heightInRows; i++) {
			for (int j=0; j<ge.widthInColums; j++) { 
				// for x and y you have to include height of mouse down to area obj
				dist = (int)Mathf.Sqrt(Mathf.Pow(ge.battlefieldArray[i, j].posX - curScreenPoint.x, 2) + Mathf.Pow(ge.battlefieldArray[i, j].posY - curScreenPoint.y, 2));
				// Only the distance is replaced. The canMove and canAttack flags set on mouse down
				// are kept.
				Possibility copy=new Possibility(possibilityArray[i, j].canMove, possibilityArray[i, j].canAttack, dist);
				possibilityArray[i, j]=copy; 
			}
		}
		smallestDistance=9999;
		if (fromHome==true) {
			// A unit from home searches only rows 6 and up, which is the setup area.
			for (int i=6; i<ge.heightInRows; i++) {
				for (int j=0; j<ge.widthInColums; j++) {
					if(mouseOperation=="mouseDown") {
						if (possibilityArray[i, j].distance<smallestDistance && ge.battlefieldArray[i, j].state=="Empty") {
							smallestDistance=possibilityArray[i, j].distance;
							endI=i;
							endJ=j;
						}
					}
					if(mouseOperation=="mouseDrag") { 
						if (possibilityArray[i, j].distance<smallestDistance && possibilityArray[i, j].canMove==true) {
							smallestDistance=possibilityArray[i, j].distance;
							endI=i;
							endJ=j;
							newX=i;
							newY=j;
							if (PlayerPrefs.GetString("unitsColour") == "red") ge.MakeGlossy(newX, newY, true, possibilityArray[i,j].canAttack, ge.redWillMove, "AreaWillMove");
							if (PlayerPrefs.GetString("unitsColour") == "blue") ge.MakeGlossy(newX, newY, true, possibilityArray[i,j].canAttack, ge.blueWillMove, "AreaWillMove"); 
						}
					}
				}
			}
		} else {
			for (int i=0; i<ge.heightInRows; i++) {
				for (int j=0; j<ge.widthInColums; j++) {
					if(mouseOperation=="mouseDown") {
						if (possibilityArray[i, j].distance<smallestDistance) {
							smallestDistance=possibilityArray[i, j].distance;
							endI=i;
							endJ=j;
						}
					}
					if(mouseOperation=="mouseDrag") { 
						if (possibilityArray[i, j].distance<smallestDistance && possibilityArray[i, j].canMove==true) {
							smallestDistance=possibilityArray[i, j].distance;
							endI=i;
							endJ=j;
							newX=i;
							newY=j;
							if (PlayerPrefs.GetString("unitsColour") == "red") ge.MakeGlossy(newX, newY, true, possibilityArray[i,j].canAttack, ge.redWillMove, "AreaWillMove");
							if (PlayerPrefs.GetString("unitsColour") == "blue") ge.MakeGlossy(newX, newY, true, possibilityArray[i,j].canAttack, ge.blueWillMove, "AreaWillMove"); 
						}
					}
				}
			}
 		}
	}
	
	/// <summary>
	/// Uses newX/newY as the cell being checked. An empty cell is a move. An enemy cell is both a
	/// move and an attack, but only for a Player1 unit attacking Player2.
	/// </summary>
	public virtual void MoveOrAttack() {
			if (ge.battlefieldArray[newX, newY].state == "Empty") {
				possibilityArray[newX, newY].canMove=true;
				if (PlayerPrefs.GetString("unitsColour") == "red") ge.MakeGlossy(newX, newY, false, possibilityArray[newX,newY].canAttack, ge.redCanMove, "AreaCanMove");
				if (PlayerPrefs.GetString("unitsColour") == "blue") ge.MakeGlossy(newX, newY, false, possibilityArray[newX,newY].canAttack, ge.blueCanMove, "AreaCanMove"); 
			}
			if (ge.battlefieldArray[newX, newY].state == "Player2" && ge.battlefieldArray[startI, startJ].state == "Player1") { // so we can move and attack (red and red not)
				possibilityArray[newX, newY].canMove=true;
				possibilityArray[newX, newY].canAttack=true;
				if (PlayerPrefs.GetString("unitsColour") == "red") ge.MakeGlossy(newX, newY, false, possibilityArray[newX,newY].canAttack, ge.redCanAttack, "AreaCanAttack"); 
				if (PlayerPrefs.GetString("unitsColour") == "blue") ge.MakeGlossy(newX, newY, false, possibilityArray[newX,newY].canAttack, ge.blueCanAttack, "AreaCanAttack"); 
			}
	}
	
	/// <summary>
	/// Called once per frame while startFlowPlayer1 is set. Each call moves the piece one step from
	/// start toward stop and stores the new position back in start.
	/// </summary>
	public virtual void FlowToPosition(Vector3 currentPos, Vector3 newPos, GameObject @object) {
		start.y = currentPos.y;
		start.x = currentPos.x;
		stop.y = newPos.y;
		stop.x = newPos.x;
		var _x2 = Mathf.Abs(stop.x-start.x); 
		var _y2 = Mathf.Abs(stop.y-start.y); 
		// place units where position is smaller then the elements from battle field TO understant z= rightX= 5 > 4 := true, and need be to place before territories
		var distanceZX = _x2/_y2;
		// After an attack the piece rests at z -3 instead of -1, so it is drawn above the defender
		// while the fight is resolved.
		if(!ge.player1Attacked) { 
			ge.zLie=-1; 
		} else { 
			ge.zLie=-3;
		}
		if (stop.x-start.x==0 || stop.y-start.y==0) {
			if (stop.x-start.x==0) { // vertical
				if (stop.y>start.y) {	
					start.y = start.y+speed;
					@object.transform.position = new Vector3(start.x,start.y,ge.zDrag); 
					// When less than one step remains, the animation ends, and the piece is then
					// placed exactly on stop.
					if (stop.y-start.y>=speed) {} else {
						startFlowPlayer1=false; 
						endFlowPlayer1=true;
					}
				} else { 
					start.y = start.y-speed;
					@object.transform.position = new Vector3(start.x,start.y,ge.zDrag);
					if (stop.y-start.y<=-speed) {} else { 
						startFlowPlayer1=false; 
						endFlowPlayer1=true;
					}
				}
			}
			if (stop.y-start.y==0) { // horizontal
				if (stop.x>start.x) {	
					start.x = start.x+speed;
					@object.transform.position = new Vector3(start.x,start.y,ge.zDrag); 
					if (stop.x-start.x>=speed) {} else {
						startFlowPlayer1=false; 
						endFlowPlayer1=true;
					}
				} else { 
					start.x = start.x-speed;
					@object.transform.position = new Vector3(start.x,start.y,ge.zDrag);
					if (stop.x-start.x<=-speed) {} else { 
						startFlowPlayer1=false; 
						endFlowPlayer1=true;
					}
				} 
			}
		} else { 
				if (stop.x>start.x && stop.y>start.y) { 
					start.y = start.y+speed;
					start.x = start.x+speed*distanceZX;
					@object.transform.position = new Vector3(start.x,start.y,ge.zDrag); 
					if (stop.y-start.y>=speed) {} else { 
						startFlowPlayer1=false; 
						endFlowPlayer1=true;
					}
				}
				if (stop.x>start.x && stop.y<start.y) { 
					start.y = start.y-speed;
					start.x = start.x+speed*distanceZX;
					@object.transform.position = new Vector3(start.x,start.y,ge.zDrag);
					if (stop.y-start.y<=-speed) {} else { 
						startFlowPlayer1=false; 
						endFlowPlayer1=true;
					}
				}
				if (stop.x<start.x && stop.y<start.y) { 
					start.y = start.y-speed;
					start.x = start.x-speed*distanceZX;
					@object.transform.position = new Vector3(start.x,start.y,ge.zDrag);
					if (stop.y-start.y<=-speed) {} else { 
						startFlowPlayer1=false; 
						endFlowPlayer1=true;
					}
				}
				if (stop.x<start.x && stop.y>start.y) { 
					start.y = start.y+speed;
					start.x = start.x-speed*distanceZX;
					@object.transform.position = new Vector3(start.x,start.y,ge.zDrag);
					if (stop.y-start.y>=speed) { 
					} else {
						startFlowPlayer1=false; 
						endFlowPlayer1=true;
					}
				} 
		}

		if(endFlowPlayer1==true) {
			if (PlayerPrefs.GetInt("sounds") == 1) {
				((GameplaySounds)((Component)this).GetComponent(typeof(GameplaySounds))).PlaceUpUnit();
			}
 			if(ge.homeCleared==true) ge.letsStart=true; // game begin during mouse up and flow

			// Snapping to stop removes any overshoot from the fixed-size steps.
			@object.transform.position = new Vector3(stop.x,stop.y,ge.zLie); // z = -1, front war

			// dodatkowy flow, jezeli atakuje Player2, to Player1 musi miec wyswietlony klocek drugiego playera w miejsce jego pozycji ataku
			// a wiec nie trzeba w WaitForPlayer dodawac drugiego flow, poniewaz on nie bedzie uczestniczyl w stop i start calulations
			// mozna to zrobic w WaitForFight, bo wtedy mozna przypisac wartosci stop i start dla Player2 miejsca startowego po ataku do nowego flow
			if (ge.currentMove == "Player2"){ // info to Player1
				theSamePosition=false;
 				ge.ClearGlossyFromPosition(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].tag, ge.battlefieldArray[ge.variablesForFight.endI, 
					                                                                          ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY); // clear glossys from object
				if (PlayerPrefs.GetString("unitsColour") == "red") ge.CreateUnit(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].tag, ge.blue_Back, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX,
					ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, ge.zStart, false, true, false, areaNewElement);
				if (PlayerPrefs.GetString("unitsColour") == "blue") ge.CreateUnit(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].tag, ge.red_Back, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX,
					ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, ge.zStart, false, true, false, areaNewElement);
				ge.TurnOnCollider2D();  
			} // info to player 2 about current move and graphics for onOff
			// The turn passes only after a real move outside setup, with no attack waiting to be
			// resolved.
			if (ge.waitWithMoveChange==false && ge.preparationState==false && theSamePosition==false) {
				bool amendit=false;
				// amendit stops the second test from switching the turn straight back in the same
				// call.
				if (ge.currentMove == "Player1" && !amendit){
					ge.currentMove="Player2";
					if (PlayerPrefs.GetString("unitsColour") == "red") {
						ge.redON.renderer.enabled=false;
						ge.redOFF.renderer.enabled=true;
						ge.blueON.renderer.enabled=true;
						ge.blueOFF.renderer.enabled=false;
					} else {
						ge.redON.renderer.enabled=true;
						ge.redOFF.renderer.enabled=false;
						ge.blueON.renderer.enabled=false;
						ge.blueOFF.renderer.enabled=true;
					} 
					amendit=true; // ON OFF :D
				}
				if (!amendit && ge.currentMove == "Player2"){
					ge.currentMove="Player1";
					if (PlayerPrefs.GetString("unitsColour") == "red") {
						ge.redON.renderer.enabled=true;
						ge.redOFF.renderer.enabled=false;
						ge.blueON.renderer.enabled=false;
						ge.blueOFF.renderer.enabled=true;
					} else {
						ge.redON.renderer.enabled=false;
						ge.redOFF.renderer.enabled=true;
						ge.blueON.renderer.enabled=true;
						ge.blueOFF.renderer.enabled=false;
					} 
				}
			}
			if (theSamePosition==true) ge.TurnOnCollider2D();
			if (ge.preparationState==true) ge.TurnOnCollider2D();
		}
	}
	 
	/// <summary>
	/// This mirrors FlowToPosition for a Player2 move, which GameEngine supplies through
	/// player2ForMove. It also always turns the colliders back on after a turn change.
	/// </summary>
	public virtual void FlowToPositionPlayer2(Vector3 currentPos, Vector3 newPos, GameObject @object) {
		theSamePosition=false;
		start.y = currentPos.y;
		start.x = currentPos.x;
 		stop.y = newPos.y;
		stop.x = newPos.x; 
		var _x2 = Mathf.Abs(stop.x-start.x); 
		var _y2 = Mathf.Abs(stop.y-start.y);  
		var distanceZX = _x2/_y2; 
		if(!ge.player2Attacked) { 
			ge.zLie=-1; 
		} else { 
			ge.zLie=-3;
		}
		if (stop.x-start.x==0 || stop.y-start.y==0) { 
			if (stop.x-start.x==0) { // vertical
				if (stop.y>start.y) {	
					start.y = start.y+speed;
					@object.transform.position = new Vector3(start.x,start.y,ge.zDrag); 
					if (stop.y-start.y>=speed) {} else {
						startFlowPlayer2=false; 
						endFlowPlayer2=true;
					}
				} else { 
					start.y = start.y-speed;
					@object.transform.position = new Vector3(start.x,start.y,ge.zDrag);
					if (stop.y-start.y<=-speed) {} else { 
						startFlowPlayer2=false; 
						endFlowPlayer2=true;
					}
				}
			}
			if (stop.y-start.y==0) { // horizontal
				if (stop.x>start.x) {	
					start.x = start.x+speed;
					@object.transform.position = new Vector3(start.x,start.y,ge.zDrag); 
					if (stop.x-start.x>=speed) {} else {
						startFlowPlayer2=false; 
						endFlowPlayer2=true;
					}
				} else { 
					start.x = start.x-speed;
					@object.transform.position = new Vector3(start.x,start.y,ge.zDrag);
					if (stop.x-start.x<=-speed) {} else { 
						startFlowPlayer2=false; 
						endFlowPlayer2=true;
					}
				} 
			}
		} else { 
			if (stop.x>start.x && stop.y>start.y) {	
				start.y = start.y+speed;
				start.x = start.x+speed*distanceZX;
				@object.transform.position = new Vector3(start.x,start.y,ge.zDrag); 
				if (stop.y-start.y>=speed) {} else {
					startFlowPlayer2=false; 
					endFlowPlayer2=true;
				}
			}
			if (stop.x>start.x && stop.y<start.y) {	
				start.y = start.y-speed;
				start.x = start.x+speed*distanceZX;
				@object.transform.position = new Vector3(start.x,start.y,ge.zDrag);
				if (stop.y-start.y<=-speed) {} else { 
					startFlowPlayer2=false; 
					endFlowPlayer2=true;
				}
			}
			if (stop.x<start.x && stop.y<start.y) { 
				start.y = start.y-speed;
				start.x = start.x-speed*distanceZX;
				@object.transform.position = new Vector3(start.x,start.y,ge.zDrag);
				if (stop.y-start.y<=-speed) {} else { 
					startFlowPlayer2=false; 
					endFlowPlayer2=true;
				}
			}
			if (stop.x<start.x && stop.y>start.y) { 
				start.y = start.y+speed;
				start.x = start.x-speed*distanceZX;
				@object.transform.position = new Vector3(start.x,start.y,ge.zDrag);
				if (stop.y-start.y>=speed) {} else {
					startFlowPlayer2=false; 
					endFlowPlayer2=true;
				}
			} 
		}
		
		if(endFlowPlayer2==true) {
			if (PlayerPrefs.GetInt("sounds") == 1) {
				((GameplaySounds)((Component)this).GetComponent(typeof(GameplaySounds))).PlaceUpUnit();
			}
			@object.transform.position = new Vector3(stop.x,stop.y,ge.zLie); // z = -1, front war
			 
			if (ge.waitWithMoveChange==false && ge.preparationState==false) {
				bool amendit=false;
				if (ge.currentMove == "Player1" && !amendit){
					ge.currentMove="Player2";
					Debug.Log("zmiana w DragPlayer z P1 na P2");
					if (PlayerPrefs.GetString("unitsColour") == "red") {
						ge.redON.renderer.enabled=false;
						ge.redOFF.renderer.enabled=true;
						ge.blueON.renderer.enabled=true;
						ge.blueOFF.renderer.enabled=false;
					} else {
						ge.redON.renderer.enabled=true;
						ge.redOFF.renderer.enabled=false;
						ge.blueON.renderer.enabled=false;
						ge.blueOFF.renderer.enabled=true;
					} 
					amendit=true; // ON OFF :D
				}
				if (!amendit && ge.currentMove == "Player2"){
					ge.currentMove="Player1";
					if (PlayerPrefs.GetString("unitsColour") == "red") {
						ge.redON.renderer.enabled=true;
						ge.redOFF.renderer.enabled=false;
						ge.blueON.renderer.enabled=false;
						ge.blueOFF.renderer.enabled=true;
					} else {
						ge.redON.renderer.enabled=false;
						ge.redOFF.renderer.enabled=true;
						ge.blueON.renderer.enabled=true;
						ge.blueOFF.renderer.enabled=false;
					} 
				}
				ge.TurnOnCollider2D();
			}
		}
	}
	
	// Update is called once per frame by Unity
	public virtual void Update() {
		// GameEngine raises startFlow after a fight. The attacker is then animated from the attack
		// point to the fight's end cell.
		if (ge.startFlow==true) { // when fight will be over then start flow, it won't be good with other implementation
			startFlowPlayer1EndFight=true;
			startFlowPlayer1=true;
			
			start=Camera.main.ScreenToWorldPoint(new Vector3(ge.variablesForFight.attackX, ge.variablesForFight.attackY, ge.zLie)); // attackXY temp lie
			stop=Camera.main.ScreenToWorldPoint(new Vector3(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, ge.zLie)); // back to the old place
			ge.startFlow=false;
		}
		
		if (startFlowPlayer1==true) { 
 			if (!startFlowPlayer1EndFight)  FlowToPosition(start, stop, gameObject);
 			else FlowToPosition(start, stop, ge.attackerObject); 
		}
		// This runs the frame after an animation ends. If the move was an attack,
		// readyForFightPart1 tells GameEngine the approach is finished. The flags are cleared so
		// this runs only once.
		if (startFlowPlayer1==false && endFlowPlayer1==true) { // temporary lie while player1 is attacking
			startFlowPlayer1EndFight=false;
			if(ge.player1Attacked==true) { 
 				ge.readyForFightPart1=true;
				ge.player1Attacked=false;
			}
			endFlowPlayer1=false;
		}
		
		// A Player2 move requested by GameEngine is copied in here, and the request is cleared so
		// it starts only once.
		if (ge.startFlowPlayer2==true) { 
			startFlowPlayer2=true;
			start=ge.player2ForMove.start; // from this conditions, it gives the option to move unit player2 for example
			stop=ge.player2ForMove.stop;
			ge.startFlowPlayer2=false;
 		}

		if (startFlowPlayer2==true) { 
			if (!startFlowPlayer2EndFight) FlowToPositionPlayer2(start, stop, ge.player2ForMove.@object);
			else FlowToPositionPlayer2(start, stop, ge.attackerObject); 
	
 		}
		if (startFlowPlayer2==false && endFlowPlayer2==true) { // temporary lie while player1 is attacking
			startFlowPlayer2EndFight=false;
			if(ge.player2Attacked==true) { 
				ge.readyForFightPart1=true;
				ge.player2Attacked=false;
			}
			endFlowPlayer2=false;
		}
	}
}
