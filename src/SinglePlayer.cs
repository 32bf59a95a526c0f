/*
 * Runs the computer side of a single-player game on the shared ge.battlefieldArray. SettingPcUnits
 * lays out the computer's pieces (state "Player2") on rows 0 to 3. It places the treasure, then
 * the two rings around it from fixed label arrays, then mines, '1' pieces and the rest spread
 * outward by Manhattan distance, then face-down sprites. Update waits 0.4 s after the turn passes
 * to "Player2", tries fixed '1'/'6' rules, then scores ge.moveList targets through
 * CheckSurroundings or takes a random step, and hands the move or attack to ge. Main alone sets ge
 * and the label and distance arrays, so it must run first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SinglePlayer : MonoBehaviour
{
    public GameObject text;

    /// <summary>
    /// Scene object that carries the GameEngine fetched in Main; it is also passed to ge.CreateUnit
    /// for every computer piece spawned at the end of SettingPcUnits.
    /// </summary>
    public GameObject otherGameObject;
    /// <summary>
    /// Shared game state: board cells, unit counts, turn owner and the move and fight hand-off
    /// fields. It is assigned only in Main, so Main must have run before Start, SettingPcUnits or
    /// Update touch it, or each access throws a NullReferenceException.
    /// </summary>
    private GameEngine ge;

    /// <summary>
    /// Board cell of the computer's treasure. The row is always 0 except on difficulty 1, where it
    /// may be 1, and every layout distance after the treasure is measured from this cell.
    /// </summary>
    private int treasureRow;
    private int treasureColumn;

    private Area newArea;

    /// <summary>
    /// Scratch coordinates for one ring cell at a time; each candidate is kept only if it falls
    /// inside rows 0..3 and columns 0..7.
    /// </summary>
    private int xStart;
    private int yStart;
    /// <summary>
    /// Reused for two jobs. SettingPcUnits counts picks with it and leaves it at 0 on exit. Update
    /// then treats it as a turn flag: it is set to 1 when Player2's turn starts and back to 0 once
    /// ge.currentMove is "Player1" again, so the delay and move start only once per computer turn.
    /// </summary>
    private int counter;
    private int choice;

    /// <summary>
    /// Seconds gathered by TimeDelay; it is reset to 0 when the wait ends so the next computer turn
    /// waits the full time again.
    /// </summary>
    private float timer   = 0;
    /// <summary>
    /// Raised when a computer turn starts; while it is true Update calls TimeDelay every frame.
    /// </summary>
    private bool waitSomeTime  = false;

    /// <summary>
    /// Raised by TimeDelay once the wait is over and cleared at the end of Update's move block, so
    /// the move logic runs exactly once per wait.
    /// </summary>
    private bool readyForPlayer2Move = false;
    private Sprite spriteName;

    private GameObject objectName;

    /// <summary>
    /// Cells at Manhattan distance 1 from the treasure that still need a piece; the second list
    /// holds the distance-2 cells. SettingPcUnits empties both while filling them.
    /// </summary>
    private ArrayList treasureProtectionPosition_1 = new ArrayList();
    private ArrayList treasureProtectionPosition_2 = new ArrayList();
    /// <summary>
    /// Labels handed out in fixed order, one per ring cell, while the cell itself is drawn at
    /// random. The sizes 4 and 7 match the most cells each ring can have on the board; both arrays
    /// are filled in Main.
    /// </summary>
    private string[] protectionLevel_1_Array = new string[4];
    private string[] protectionLevel_2_Array = new string[7];
    
    /// <summary>
    /// Pool of unit indices (0..7 as used by ReducedNumberOfUnits) still to be placed after mines
    /// and '1' pieces; each index appears once per remaining unit.
    /// </summary>
    private ArrayList unitsLeftList = new ArrayList();
    /// <summary>
    /// Candidate cells at the distance now being filled, rebuilt for each new distance in the mine,
    /// '1' and pool phases.
    /// </summary>
    private ArrayList currentDistanceList = new ArrayList();
    /// <summary>
    /// Manhattan distance from the treasure for each cell in rows 0..3; it is allocated in Main
    /// with ge.widthInColums columns and filled in SettingPcUnits.
    /// </summary>
    private int[,]  distanceToObjectArray;

    private int unitsLeft;
    /// <summary>
    /// Distance ring currently being filled by the mine, '1' and pool phases; each phase starts at
    /// 3 and grows by one when the ring runs out of candidates.
    /// </summary>
    private int theSmallestDistance;
    /// <summary>
    /// Distance between the two cells given to CheckSurroundings; CheckSurroundingsSupport compares
    /// each one-step move against it, so Support is only meaningful after CheckSurroundings has set
    /// it.
    /// </summary>
    private int distanceToEnemy;

    private int newDistanceToEnemy;

    private ArrayList neighborList = new ArrayList();
    private string tagChecker;
    private bool breakLoop;
    private int mineRow;
    /// <summary>
    /// Set when the mine count or the '1' count reaches zero; these flags end the placement loops.
    /// </summary>
    private bool mineZero=  false;
    private bool oneZero = false;
    private int oneRow;
    
    private int positionInArray;
    private int positionInUnitsArray;
    private Coordinates objectCoordinates; //koordynanty objektu - inaczej wspolrenadne obszaru
    private Coordinates objectCoordinatesCS; //objekt koordynant w funkcji CheckSuroundings

    /// <summary>
    /// The player-side target and the computer piece of the pair being scored in the move-list
    /// search.
    /// </summary>
    private Coordinates nearestPlayer1;
    private Coordinates nearestPlayer2;
    
    private int iDestination;
    private int jDestination;
    private int nearestPlayer2Num;
    private int nearestPlayer1Num;
    /// <summary>
    /// Screen-space offset from the attacker's cell to the target cell, used to work out the lunge
    /// point of an attack.
    /// </summary>
    private int diffXAttackPosition;
    private int diffYAttackPosition;
    private int attackX;
    private int attackY;
    /// <summary>
    /// Share of the offset an attacker travels toward its target: 0.3 makes it stop about a third
    /// of the way there.
    /// </summary>
    private float attackFactor = 0.3f;

    /// <summary>
    /// World position of the moving piece's cell, matched against sprite transforms to find the
    /// GameObject to animate.
    /// </summary>
    private Vector3 positionPlayer2;
    private GameObject[] lookForPlayer2Array;

    private bool areaChange;
    /// <summary>
    /// Pair of a player-side target and a computer piece with both positions and tags; kept in
    /// attackList when the pair passes the scoring rules.
    /// </summary>
    private UnitsCompare objectCompare = new UnitsCompare(0, 0, "", 0, 0, "");
    /// <summary>
    /// Candidate pairs for the move-list search; every entry sits at the smallest distance found so
    /// far or ties with it.
    /// </summary>
    private ArrayList attackList = new ArrayList();
    private ArrayList defenseList = new ArrayList();
    /// <summary>
    /// Columns in the row of a player 'M' that the "attack from behind" logic may steer toward.
    /// </summary>
    private ArrayList safeJPositionList = new ArrayList();
    private int nearestSafeJPosition;
    private int smallestJDistance;
    private int attackOrDefense;
    private int theSmallestDistanceDefense;
    private int theSmallestDistanceAttack;

    private int moveType;

    /// <summary>
    /// One-step moves filled by CheckSurroundingsSupport: each entry holds the destination cell and
    /// the mover's tag, and it is cleared at the start of each CheckSurroundings call.
    /// </summary>
    private ArrayList newMoveAttackList = new ArrayList();
    private ArrayList newMoveDefenseList = new ArrayList();
    private int newPossibility;

    /// <summary>
    /// Set once a move is chosen; it ends the selection loops and gates the execution step at the
    /// end of Update.
    /// </summary>
    private bool foundMove;
    /// <summary>
    /// Move that the execution step at the end of Update carries out: start cell, stop cell and the
    /// mover's tag.
    /// </summary>
    private NewMove newMove;
    /// <summary>
    /// Random fallback lists: the computer pieces still eligible this turn, and the legal one-step
    /// moves of the piece now drawn.
    /// </summary>
    private ArrayList randomMoveList = new ArrayList();
    private ArrayList randomNewMoveList = new ArrayList();
    /// <summary>
    /// Number of closer steps found by the last CheckSurroundings call; Update treats any value
    /// above zero as "this piece can make progress".
    /// </summary>
    public int defensePossibilityCounter;
    public int attackPossibilityCounter;

    /// <summary>
    /// Draw from MyRandom(1, range); 80 or less selects the move-list search, and it is set to 81
    /// to force the random fallback.
    /// </summary>
    private int moveListOrRandom;
    /// <summary>
    /// Objects tagged with one piece label at a time, whose Collider2D is switched off when the
    /// game ends.
    /// </summary>
    private GameObject[] spriteRendererToRemove;
    /// <summary>
    /// Result of the neighbour test for the current mine or '1' candidate.
    /// </summary>
    private bool canPutMine = true;
    private bool canPutOne = true;
    private int distanceDifference;
    public GameObject audioSource;

    /// <summary>
    /// Cells of '1' pieces gathered for the '1'/'6' rules; it holds the computer's '1' pieces in
    /// the first rule and the player's in the second.
    /// </summary>
    private ArrayList units1List = new ArrayList();
    private Coordinates player1unit6Position;
    private Coordinates unit1;
    private Coordinates unit6;
    private Coordinates unitM;
    /// <summary>
    /// Set when a computer '1' is exactly two steps from the player's '6'; every computer '1' is
    /// then skipped in the move-list search for this turn.
    /// </summary>
    private bool dontMove1 = false;
    /// <summary>
    /// Upper bound for the move-list-or-random draw; a larger range makes the random fallback more
    /// likely.
    /// </summary>
    private int range;
    private Coordinates unit1Area;
    private Coordinates unitMineArea;

    public void Awake(){
    }
    
    /// <summary>
    /// Turns music on or off from the "music" preference and sets both players' unit totals for the
    /// chosen battle size; it reads ge, so Main must already have run.
    /// </summary>
    public void Start () {
	
        // The AudioSource is enabled only when the preference equals exactly 1; any other value,
        // including the missing-key default, switches it off.
        if (PlayerPrefs.GetInt("music") == 1) 
            audioSource.GetComponent<AudioSource>().enabled = true;
        else 
            audioSource.GetComponent<AudioSource>().enabled = false;

        //Units settings
        ge.player1Units = 0;
        // Sums indices 1..6 only, which ReducedNumberOfUnits maps to the numbered pieces, so the
        // treasure (index 0) and mines (index 7) are left out. For example, counts 3,2,2,1,1,1
        // give 10.
        for (int i = 1; i<7;i++)
            ge.player1Units = ge.player1Units + ge.numberOfUnitsArray[i, PlayerPrefs.GetInt("battleSize")];

        // Both sides start with the same number of pieces.
        ge.player2Units = ge.player1Units;
    }

    /// <summary>
    /// Lays out every computer piece in rows 0..3 and spawns their sprites. First comes the
    /// treasure, then ring 1 (distance 1) and ring 2 (distance 2) from the label arrays. Mines
    /// follow from distance 3 in rows 1..3, then '1' pieces from distance 3 in rows 0..2, then the
    /// rest of the pool. Each placed unit lowers its count in ge.numberOfUnitsArray. It needs Main
    /// to have filled the label arrays and allocated distanceToObjectArray.
    /// </summary>
    public void SettingPcUnits(){

        //na pewno 'T'
        if (PlayerPrefs.GetInt("difficulty") == 1)
            treasureRow = MyRandom(0, 1);
        else
            treasureRow = 0;
        
        // In row 1, columns 1 and 6 are redrawn, so the treasure there ends up in column 0, 2, 3,
        // 4, 5 or 7.
        if (treasureRow == 1 )
        {
            // Redraws until the column is allowed; each try has about a 5/7 chance of ending the
            // loop.
            do
                treasureColumn = MyRandom(0, 7);
            while (treasureColumn == 1 || treasureColumn == 6);
        }   
            else {
            // MyRandom(0,7) rounds Random.value*7, so 0 comes up only for values below about 0.07
            // and 7 only above about 0.93, making the end columns about half as likely as columns
            // 1..6.
            treasureColumn = MyRandom(0, 7);
        }

        // Replaces the cell with a fresh Area that carries the cell's posX/posY, "Player2" and
        // "T", then counts the treasure as placed.
        newArea = new Area(ge.battlefieldArray[treasureRow, treasureColumn].posX, ge.battlefieldArray[treasureRow, treasureColumn].posY, "Player2", "T");
        ge.battlefieldArray[treasureRow, treasureColumn] = newArea;
        ReducedNumberOfUnits("T");

        //Default values for distances
        xStart = treasureRow - 1;
        // The cell above the treasure belongs to ring 1; when the treasure is in row 0 this cell
        // is off the board and is skipped.
        yStart = treasureColumn;
        if (xStart >= 0 && xStart <= 3 && yStart >= 0 && yStart <= 7)
            treasureProtectionPosition_1.Add(new Vector3(xStart, yStart, ge.zStart));


        // The cell below the treasure: on difficulty 2 and 3 it always gets a mine at once, and on
        // difficulty 1 it joins the random ring-1 draw instead.
        xStart = treasureRow + 1;
        yStart = treasureColumn;
        if (xStart >= 0 && xStart <= 3 && yStart >= 0 && yStart <= 7)
        {
            if (PlayerPrefs.GetInt("difficulty") == 2 || PlayerPrefs.GetInt("difficulty") == 3)
            {
                newArea = new Area(ge.battlefieldArray[treasureRow + 1, treasureColumn].posX, ge.battlefieldArray[treasureRow + 1, treasureColumn].posY, "Player2", "M");
                ge.battlefieldArray[treasureRow + 1, treasureColumn] = newArea;
                ReducedNumberOfUnits("M");
            }
            else
                treasureProtectionPosition_1.Add(new Vector3(xStart, yStart, ge.zStart));

        }


        // The left and right neighbours complete ring 1; in columns 0 or 7 one of them is off the
        // board.
        xStart = treasureRow;
        yStart = treasureColumn - 1;
        if (xStart >= 0 && xStart <= 3 && yStart >= 0 && yStart <= 7)
            treasureProtectionPosition_1.Add(new Vector3(xStart, yStart, ge.zStart));


        xStart = treasureRow;
        yStart = treasureColumn + 1;
        if (xStart >= 0 && xStart <= 3 && yStart >= 0 && yStart <= 7)
            treasureProtectionPosition_1.Add(new Vector3(xStart, yStart, ge.zStart));
       
        // Every ring-2 cell is at Manhattan distance 2: two columns sideways, the four diagonals,
        // or two rows down. With the treasure at (0,3) the cells are (0,1), (0,5), (1,2), (1,4)
        // and (2,3).
        xStart = treasureRow;
        yStart = treasureColumn - 2;
        if (xStart >= 0 && xStart <= 3 && yStart >= 0 && yStart <= 7)
            treasureProtectionPosition_2.Add(new Vector3(xStart, yStart, ge.zStart));

        xStart = treasureRow;
        yStart = treasureColumn + 2;
        if (xStart >= 0 && xStart <= 3 && yStart >= 0 && yStart <= 7)
            treasureProtectionPosition_2.Add(new Vector3(xStart, yStart, ge.zStart));

        xStart = treasureRow - 1;
        yStart = treasureColumn - 1;
        if (xStart >= 0 && xStart <= 3 && yStart >= 0 && yStart <= 7)
            treasureProtectionPosition_2.Add(new Vector3(xStart, yStart, ge.zStart));

        xStart = treasureRow - 1;
        yStart = treasureColumn + 1;
        if (xStart >= 0 && xStart <= 3 && yStart >= 0 && yStart <= 7)
            treasureProtectionPosition_2.Add(new Vector3(xStart, yStart, ge.zStart));


        xStart = treasureRow + 1;
        yStart = treasureColumn + 1;
        if (xStart >= 0 && xStart <= 3 && yStart >= 0 && yStart <= 7)
            treasureProtectionPosition_2.Add(new Vector3(xStart, yStart, ge.zStart));

        xStart = treasureRow + 1;
        yStart = treasureColumn - 1;
        if (xStart >= 0 && xStart <= 3 && yStart >= 0 && yStart <= 7)
            treasureProtectionPosition_2.Add(new Vector3(xStart, yStart, ge.zStart));

        xStart = treasureRow + 2;
        yStart = treasureColumn;
        if (xStart >= 0 && xStart <= 3 && yStart >= 0 && yStart <= 7)
            treasureProtectionPosition_2.Add(new Vector3(xStart, yStart, ge.zStart));

        //Random againts Statistic - Protection zone for 'T'

        counter = 0;
        // Ring-1 cells are drawn at random but labels are used in array order (M, 4, M, 5). For
        // example, with the treasure at (0,3) on difficulty 2 the list holds (0,2) and (0,4): the
        // first cell drawn gets "M" and the other "4".
        while (treasureProtectionPosition_1.Count > 0)
        {   
            // MyRandom's upper bound is inclusive, hence Count - 1.
            choice = MyRandom(0, treasureProtectionPosition_1.Count - 1);

            Vector3 current;
                current = (Vector3)treasureProtectionPosition_1[choice];

                xStart =(int) current.x;
                yStart =(int) current.y;
                
                // counter indexes the label array, so the number of ring cells decides how many
                // labels are used; labels beyond that count are never placed.
                newArea = new Area(ge.battlefieldArray[xStart, yStart].posX, ge.battlefieldArray[xStart, yStart].posY, "Player2", protectionLevel_1_Array[counter]);
                ge.battlefieldArray[xStart, yStart] = newArea;
                ReducedNumberOfUnits(protectionLevel_1_Array[counter]);

            // Removing the drawn cell guarantees each ring cell is labelled once and the loop ends
            // after Count draws.
            treasureProtectionPosition_1.RemoveAt(choice);

            counter ++;
        }

        //Random againts Statistic  -Protection zone for '5' and 'M'
        counter = 0;
        // Same scheme for ring 2 with labels 1, 2, 2, 3, 3, 4, 6. With the treasure at (0,3) five
        // cells receive 1, 2, 2, 3, 3; all seven labels are used only when every ring-2 cell is on
        // the board, as for a treasure at (1,3).
        while (treasureProtectionPosition_2.Count > 0)
        {
            choice = MyRandom(0, treasureProtectionPosition_2.Count - 1);
            Vector3 current2;
                current2 = (Vector3)treasureProtectionPosition_2[choice];

                xStart =(int) current2.x;
                yStart =(int) current2.y;

                newArea = new Area(ge.battlefieldArray[xStart, yStart].posX, ge.battlefieldArray[xStart, yStart].posY, "Player2", protectionLevel_2_Array[counter]);
                ge.battlefieldArray[xStart, yStart] = newArea;
                ReducedNumberOfUnits(protectionLevel_2_Array[counter]);

            treasureProtectionPosition_2.RemoveAt(choice);

            counter ++;
        }

        // Fills Manhattan distances for all four computer rows; for example, with the treasure at
        // (0,3) the cell (2,5) gets 2 + 2 = 4.
        for (int i = 0; i < 4; i++) {
                for (int j = 0; j < ge.widthInColums; j++)
                    distanceToObjectArray[i, j] = Mathf.Abs(treasureRow-i) + Mathf.Abs(treasureColumn-j);
            }

		//Miny

        counter = 0;
        // Rings 1 and 2 cover distances 1 and 2, so mines start at distance 3, just outside them.
        theSmallestDistance = 3;
		
		//Three as a distance difference between
		//infrantry, mines and 'T' - distanceDifference - hard
        if (ge.numberOfUnitsDefaultArray[7, PlayerPrefs.GetInt("battleSize")] == 4)
            distanceDifference = 2;
        if (ge.numberOfUnitsDefaultArray[7, PlayerPrefs.GetInt("battleSize")] == 5)
            distanceDifference = 3;
        if (ge.numberOfUnitsDefaultArray[7, PlayerPrefs.GetInt("battleSize")] == 6)
            distanceDifference = 4;
            
        	mineZero = false;
        counter = 0;
        // Keeps filling mines ring by ring until the mine count for this battle size reaches zero.
        while (ge.numberOfUnitsArray[7, ge.battleSize] > 0)
        {
				//looking for the smallest distance
                for (int i = 1; i< 4; i++) { 
                    // Rows start at 1, so mines never go in row 0. Unlike the later phases, the
                    // cell's tag is not checked here, so any cell at this distance in rows 1..3 is
                    // a candidate.
                    for (int j = 0; j < ge.widthInColums; j++) { 
                        if (distanceToObjectArray[i, j] == theSmallestDistance) { 
                            objectCoordinates = new Coordinates(i, j,"");
                            currentDistanceList.Add(objectCoordinates); //Basen of random position with the smallest row number
                        }
                    }
                }
                // Draws candidates at random from the current ring; each one is removed whether or
                // not a mine goes there, so the ring is tried at most once per cell.
                while (currentDistanceList.Count > 0){
                    counter ++;
                    positionInArray = MyRandom(0, currentDistanceList.Count-1);
				
            objectCoordinates = (Coordinates)currentDistanceList[positionInArray];
					// A candidate is rejected if any of its eight neighbours already holds an 'M'.
					// For example, with a mine at (1,5), the cell (2,4) is refused because of the
					// diagonal.
					canPutMine = true; 
					if (objectCoordinates.areaI > 0 ) {
						// Orthogonal neighbours (up, left, down, right) block a mine except in row
						// 3, where mines may sit side by side. For example, (3,4) is allowed next
						// to a mine at (3,3).
						if (objectCoordinates.areaI > 0 && ge.battlefieldArray[objectCoordinates.areaI - 1,objectCoordinates.areaJ].tag == "M")
							{
							 canPutMine = false;
							 if (objectCoordinates.areaI == 3 )
								canPutMine = true;
							}
						// Diagonal neighbours block a mine in every row, row 3 included.
						if (objectCoordinates.areaI > 0 && objectCoordinates.areaJ > 0 && ge.battlefieldArray[objectCoordinates.areaI - 1,objectCoordinates.areaJ - 1].tag == "M")
							canPutMine = false;
						if (objectCoordinates.areaJ > 0 && ge.battlefieldArray[objectCoordinates.areaI  ,objectCoordinates.areaJ - 1].tag == "M")
							{
							 canPutMine = false;
							 if (objectCoordinates.areaI == 3 )
								canPutMine = true;
							}
						if (objectCoordinates.areaI < 4 && objectCoordinates.areaJ > 0   && ge.battlefieldArray[objectCoordinates.areaI + 1,objectCoordinates.areaJ - 1].tag == "M")
							canPutMine = false;
						if (objectCoordinates.areaJ < 7 && ge.battlefieldArray[objectCoordinates.areaI + 1,objectCoordinates.areaJ].tag == "M")
							{
							 canPutMine = false;
							 if (objectCoordinates.areaI == 3 )
								canPutMine = true;
							}
						if (objectCoordinates.areaI < 4 && objectCoordinates.areaJ < 7  && ge.battlefieldArray[objectCoordinates.areaI + 1,objectCoordinates.areaJ + 1].tag == "M")
							canPutMine = false;
						if (objectCoordinates.areaJ < 7 && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ + 1].tag == "M")
							{
							 canPutMine = false;
							 if (objectCoordinates.areaI == 3 )
								canPutMine = true;
							}
						if (objectCoordinates.areaI > 0 && objectCoordinates.areaJ < 7  && ge.battlefieldArray[objectCoordinates.areaI - 1, objectCoordinates.areaJ + 1].tag == "M")
							canPutMine = false;
						
						
                    // Marks the existing Area in place as a Player2 'M' and lowers the mine count.
                    if (canPutMine) {
                        unitsLeft = unitsLeft - 1;
                        ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag = "M";
                        ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state = "Player2";
						
						//reducing units
		                ge.numberOfUnitsArray[7, ge.battleSize] = ge.numberOfUnitsArray[7, ge.battleSize] - 1;
                        // Candidates are removed in both outcomes, so an accepted or rejected cell
                        // is never drawn again.
                        currentDistanceList.RemoveAt(positionInArray);
                    }
                    if (canPutMine == false) {
                   
                        currentDistanceList.RemoveAt(positionInArray);
                    }
				
					// Stops as soon as the last mine is placed, leaving the rest of the ring
					// untried.
					if (ge.numberOfUnitsArray[7,ge.battleSize] == 0) {
						mineZero = true;
						break;
					}
        		} else
                        currentDistanceList.RemoveAt(positionInArray);
				   //if here mine wont be put in the previous row
				   if (currentDistanceList.Count == 0 || mineZero) {
						// Once the ring is used up, the next pass of the outer loop builds
						// candidates at the next distance.
						theSmallestDistance = theSmallestDistance + 1;
						break;

				   }
                }
        }
    
        // Resets the shared state so the '1' phase starts again from distance 3 with an empty
        // candidate list.
        unitsLeft = 0;
        currentDistanceList.Clear();
        theSmallestDistance = 3;
        oneZero = false;
        counter = 0;
        // Places '1' pieces ring by ring until their count reaches zero; the loop ends only
        // through the oneZero flag.
        while (!oneZero){
				// Only rows 0..2 and only cells still tagged "0" are candidates, so '1' pieces
				// never go in row 3 or on a cell that already holds a piece.
				for (int i = 0; i< 3; i ++) {
					for (int j = 0; j < ge.widthInColums; j ++) {
						if (distanceToObjectArray[i, j] == theSmallestDistance && ge.battlefieldArray[i, j].tag == "0") {
							objectCoordinates = new Coordinates(i, j,""); 							
							currentDistanceList.Add(objectCoordinates); 
						}
					}
				}
				while (currentDistanceList.Count > 0){ //szukaj tylko na obszarze o najmniejszym dystansie 
				    counter ++;
					positionInArray = MyRandom(0, currentDistanceList.Count-1);

        objectCoordinates = (Coordinates)currentDistanceList[positionInArray];
					
					// A '1' candidate is rejected if any of its eight neighbours already holds a
					// '1'; there is no row exception here.
					canPutOne = true; 
						if (objectCoordinates.areaI > 0  && ge.battlefieldArray[objectCoordinates.areaI - 1,objectCoordinates.areaJ].tag == "1")
							canPutOne = false;
						if (objectCoordinates.areaI > 0 && objectCoordinates.areaJ > 0 && ge.battlefieldArray[objectCoordinates.areaI - 1,objectCoordinates.areaJ - 1].tag == "1")
							canPutOne = false;
						if (objectCoordinates.areaJ > 0 && ge.battlefieldArray[objectCoordinates.areaI  ,objectCoordinates.areaJ - 1].tag == "1")
							canPutOne = false;
						if (objectCoordinates.areaI < 4 && objectCoordinates.areaJ > 0   && ge.battlefieldArray[objectCoordinates.areaI + 1,objectCoordinates.areaJ - 1].tag == "1")
							canPutOne = false;
						if (objectCoordinates.areaI < 4 && ge.battlefieldArray[objectCoordinates.areaI + 1,objectCoordinates.areaJ].tag == "1")
							canPutOne = false;
						if (objectCoordinates.areaI < 4 && objectCoordinates.areaJ < 7  && ge.battlefieldArray[objectCoordinates.areaI + 1,objectCoordinates.areaJ + 1].tag == "1")
							canPutOne = false;
						if (objectCoordinates.areaJ < 7 && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ + 1].tag == "1")
							canPutOne = false;
						if (objectCoordinates.areaI > 0 && objectCoordinates.areaJ < 7  && ge.battlefieldArray[objectCoordinates.areaI - 1, objectCoordinates.areaJ + 1].tag == "1")
							canPutOne = false;
					
					
                    // Marks the cell as a Player2 '1' in place and lowers the '1' count.
                    if (canPutOne) {
						unitsLeft--;
                        ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag = "1";
                        ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state = "Player2";
						
						//reducing units
                        ge.numberOfUnitsArray[1, ge.battleSize] = ge.numberOfUnitsArray[1, ge.battleSize] - 1;
						
                        currentDistanceList.RemoveAt(positionInArray);
                    }
                    if (canPutOne == false) {
                   
                        currentDistanceList.RemoveAt(positionInArray);
                    }
					
					// The last '1' has been placed; this ends both the ring loop and the outer
					// loop.
					if (ge.numberOfUnitsArray[1,ge.battleSize] == 0) {
						oneZero = true;
						break;
					}
					// When the ring is used up, the next outer pass looks at the next distance.
					if (currentDistanceList.Count == 0 || oneZero) {
						theSmallestDistance = theSmallestDistance + 1;
						break;

					}
				}			
        	}

        // Remaining units to the pool list
        for (int i = 0 ; i < 8 ; i++)
            if (ge.numberOfUnitsArray[i, PlayerPrefs.GetInt("battleSize")] != 0)  
                while (ge.numberOfUnitsArray[i, PlayerPrefs.GetInt("battleSize")] > 0)
                {
                    // Copies each remaining unit into the pool once per unit and drains its count
                    // to zero. The mine and '1' loops exit only once their counts are zero, so the
                    // pool holds no mines and no '1' pieces.
                    unitsLeftList.Add(i);
                    ge.numberOfUnitsArray[i, PlayerPrefs.GetInt("battleSize")] = ge.numberOfUnitsArray[i, PlayerPrefs.GetInt("battleSize")] - 1; //needed for next "For" loop
                }

        // Adds up the counts after they have been drained into the pool.
        for (int i = 1 ; i < 8 ; i++)
            unitsLeft += ge.numberOfUnitsArray[i, ge.battleSize];

        // The '1' phase may leave leftover candidates, so the list is cleared before the pool
        // phase reuses it.
        currentDistanceList.Clear();

		//Losowo reszta units
        theSmallestDistance = 3;
        counter = 0;

            // Places the pool ring by ring from distance 3 outward on cells still tagged "0",
            // pairing a random cell with a random pool unit until the pool is empty.
            while (unitsLeftList.Count > 0){       
        		for (int i = 0; i < 4; i ++) {
					for (int j = 0; j < ge.widthInColums; j ++) {
						if (distanceToObjectArray[i, j] == theSmallestDistance && ge.battlefieldArray[i, j].tag == "0") {
							objectCoordinates = new Coordinates(i, j,""); 							
							currentDistanceList.Add(objectCoordinates); 
						}
					}
				}
               
                 // An empty ring moves on to the next distance; a ring with free cells takes units
                 // until either the ring or the pool runs out.
                 if (currentDistanceList.Count != 0 ) {
                     while (currentDistanceList.Count > 0 && unitsLeftList.Count > 0){

                    counter ++;

            // Draws a cell and a pool entry independently, so which unit lands where is random
            // within the ring.
            positionInArray = MyRandom(0, currentDistanceList.Count-1);
            objectCoordinates = (Coordinates)currentDistanceList[positionInArray];
            positionInUnitsArray = MyRandom(0, unitsLeftList.Count - 1);
			// The pool holds boxed ints; they are parsed back from their string form to get the
			// unit index.
			int temp = System.Int32.Parse(unitsLeftList[positionInUnitsArray].ToString());
                    // The unit index becomes the cell's tag as text, for example index 4 becomes
                    // "4".
                    ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag = temp.ToString();
                    ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state = "Player2";
			
                    unitsLeftList.RemoveAt(positionInUnitsArray);
                    currentDistanceList.RemoveAt(positionInArray);
        } 
        } else {
            theSmallestDistance = theSmallestDistance +1;
        }
        }

        // Crazy check loop
        counter = 0;
        // Spawns a sprite for every Player2 cell, showing the back of the opposite colour so the
        // computer's pieces stay hidden. For example, with "unitsColour" set to "red" every
        // computer piece gets ge.blue_Back.
        for (int i = 0 ; i < ge.heightInRows ; i++)
            for (int j = 0 ; j < ge.widthInColums ; j++)
                if (ge.battlefieldArray[i, j].state == "Player2") {
                    // Every listed tag maps to the same back sprite, so within a colour the tag
                    // checks only decide whether spriteName is assigned at all.
                    if (PlayerPrefs.GetString("unitsColour") == "red"){
                        if (ge.battlefieldArray[i, j].tag == "T")
                            spriteName = ge.blue_Back;
                        if (ge.battlefieldArray[i, j].tag == "1")
                            spriteName = ge.blue_Back;
                        if (ge.battlefieldArray[i, j].tag == "2")
                            spriteName = ge.blue_Back;
                        if (ge.battlefieldArray[i, j].tag == "3")
                            spriteName = ge.blue_Back;
                        if (ge.battlefieldArray[i, j].tag == "4")
                            spriteName = ge.blue_Back;
                        if (ge.battlefieldArray[i, j].tag == "5")
                            spriteName = ge.blue_Back;
                        if (ge.battlefieldArray[i, j].tag == "6")
                            spriteName = ge.blue_Back;
                        if (ge.battlefieldArray[i, j].tag == "M")
                            spriteName = ge.blue_Back;
                    }
                    if (PlayerPrefs.GetString("unitsColour") == "blue"){
                        if (ge.battlefieldArray[i, j].tag == "T")
                            spriteName = ge.red_Back;
                        if (ge.battlefieldArray[i, j].tag == "1")
                            spriteName = ge.red_Back;
                        if (ge.battlefieldArray[i, j].tag == "2")
                            spriteName = ge.red_Back;
                        if (ge.battlefieldArray[i, j].tag == "3")
                            spriteName = ge.red_Back;
                        if (ge.battlefieldArray[i, j].tag == "4")
                            spriteName = ge.red_Back;
                        if (ge.battlefieldArray[i, j].tag == "5")
                            spriteName = ge.red_Back;
                        if (ge.battlefieldArray[i, j].tag == "6")
                            spriteName = ge.red_Back;
                        if (ge.battlefieldArray[i, j].tag == "M")
                            spriteName = ge.red_Back;
                    }

                    // Both branches pass identical arguments, so 'T' and 'M' are created the same
                    // way as the numbered pieces.
                    if (ge.battlefieldArray[i, j].tag == "T" || ge.battlefieldArray[i, j].tag == "M")
                        ge.CreateUnit(ge.battlefieldArray[i, j].tag, spriteName, ge.battlefieldArray[i, j].posX, ge.battlefieldArray[i, j].posY, 19, false, false, false, otherGameObject);
                    else
                        ge.CreateUnit(ge.battlefieldArray[i, j].tag, spriteName, ge.battlefieldArray[i, j].posX, ge.battlefieldArray[i, j].posY, 19, false, false, false, otherGameObject);
                }

    }

    /// <summary>
    /// Returns a whole number from lower to upper inclusive by rounding a scaled Random.value. The
    /// end values have half the chance of the inner ones: for example, MyRandom(0,7) gives 0 only
    /// for Random.value below about 0.07.
    /// </summary>
    int MyRandom(int lower, int upper){
        // value needs to be returned not RandomRange

        int value;

        // With lower 1 and upper 180 the result spans 1..180. With lower 0 and upper 1 the result
        // is 1 only when Random.value rounds up, about half the time.
        value = (int)Mathf.Round(Random.value*(upper-lower) + lower);
        return value;
    }


    /// <summary>
    /// Lowers the remaining count for a placed unit. 'T' maps to row 0, "1".."6" to rows 1..6 and
    /// 'M' to row 7, all in column ge.battleSize; any other tag changes nothing.
    /// </summary>
    private void ReducedNumberOfUnits(string tag) {
        if (tag == "T")
            ge.numberOfUnitsArray[0, ge.battleSize] = ge.numberOfUnitsArray[0, ge.battleSize] - 1;
        if (tag == "1") //bo jest int w tablicy
            ge.numberOfUnitsArray[1, ge.battleSize] = ge.numberOfUnitsArray[1, ge.battleSize] - 1;
        if (tag == "2") //bo jest int w tablicy
            ge.numberOfUnitsArray[2, ge.battleSize] = ge.numberOfUnitsArray[2, ge.battleSize] - 1;
        if (tag == "3") //bo jest int w tablicy
            ge.numberOfUnitsArray[3, ge.battleSize] = ge.numberOfUnitsArray[3, ge.battleSize] - 1;
        if (tag == "4") //bo jest int w tablicy
            ge.numberOfUnitsArray[4, ge.battleSize] = ge.numberOfUnitsArray[4, ge.battleSize] - 1;
        if (tag == "5") //bo jest int w tablicy
            ge.numberOfUnitsArray[5, ge.battleSize] = ge.numberOfUnitsArray[5, ge.battleSize] - 1;
        if (tag == "6") //bo jest int w tablicy
            ge.numberOfUnitsArray[6, ge.battleSize] = ge.numberOfUnitsArray[6, ge.battleSize] - 1;
        if (tag == "M") //bo jest int w tablicy
            ge.numberOfUnitsArray[7, ge.battleSize] = ge.numberOfUnitsArray[7, ge.battleSize] - 1;

    }
    /// <summary>
    /// Lists the one-step moves that bring the computer piece at (player2AreaI, player2AreaJ)
    /// closer to the cell (player1AreaI, player1AreaJ). It sets distanceToEnemy, resets both
    /// counters, clears newMoveAttackList and asks CheckSurroundingsSupport about the left, right
    /// and lower neighbours. On difficulty 2 and 3, when isRandom is false, a '6' skips any
    /// neighbour that sits next to a player '1'.
    /// </summary>
    private void CheckSurroundings(int player1AreaI, int player1AreaJ, int player2AreaI, int player2AreaJ, bool isRandom)
    {
        int newI = 0;
        int newJ = 0;
        // The counters are zeroed on every call, so callers read only this call's result.
        defensePossibilityCounter = 0;
        attackPossibilityCounter = 0;

        //distance to fight arena between contesting obbjects
        distanceToEnemy = Mathf.Abs(player1AreaI - player2AreaI) + Mathf.Abs(player1AreaJ - player2AreaJ);

        //Clearing lists for temporary damaged. If exist clear
        if (newMoveAttackList.Count != 0)
            while (newMoveAttackList.Count != 0)
                newMoveAttackList.RemoveAt(0);

        // True when the neighbour being tried is next to a player '1'; that neighbour is then
        // skipped for a moving '6'.
        bool notUsingDefenseStategyInEasyLevel;

        // changing strategy just for not attacking '6' with '1' in first move 
        if (player2AreaJ > 0) {   //bierz go do obrony - wykluczajac te elementy ktore znajduja sie w lewym skrajnym polu
            // Left neighbour, tried only when a column exists to the left.
            newI = player2AreaI;
            newJ = player2AreaJ - 1;
            notUsingDefenseStategyInEasyLevel = false;
            //checking if '6' has attacked '1' in the first of this function
            //or since the begining of the game
            
            if (PlayerPrefs.GetInt("difficulty") != 1 && !isRandom)
                if (ge.battlefieldArray[player2AreaI, player2AreaJ].tag == "6")
                {
                    // Looks below, right and left of the candidate cell for a player '1'. Above is
                    // not checked, and the right-hand check of the left neighbour lands on the
                    // mover's own cell.
                    if ((!(newI >= ge.heightInRows - 1) &&
                            ge.battlefieldArray[newI + 1, newJ].state == "Player1" && ge.battlefieldArray[newI + 1, newJ].tag == "1"))
                        notUsingDefenseStategyInEasyLevel = true;
                    if ((!(newJ >= ge.widthInColums - 1) &&
                            ge.battlefieldArray[newI, newJ + 1].state == "Player1" && ge.battlefieldArray[newI, newJ + 1].tag == "1"))
                        notUsingDefenseStategyInEasyLevel = true;
                    if ((newJ > 0) &&
                            ge.battlefieldArray[newI, newJ - 1].state == "Player1" && ge.battlefieldArray[newI, newJ - 1].tag == "1")
                        notUsingDefenseStategyInEasyLevel = true;

                    // Only a neighbour with no player '1' beside it is passed on.
                    if (notUsingDefenseStategyInEasyLevel == false)
                        CheckSurroundingsSupport(newI, newJ, player2AreaI, player2AreaJ, player1AreaI, player1AreaJ);

                }
                else
                    CheckSurroundingsSupport(newI, newJ, player2AreaI, player2AreaJ, player1AreaI, player1AreaJ);
            else
                CheckSurroundingsSupport(newI, newJ, player2AreaI, player2AreaJ, player1AreaI, player1AreaJ);
        }


        // Right neighbour, tried only when a column exists to the right.
        if (player2AreaJ < ge.widthInColums - 1){ //bierz go do obrony - wykluczajac te elementy ktore znajduja sie na skrajnym prawej polu
            newI  = player2AreaI;
            newJ = player2AreaJ + 1;
            notUsingDefenseStategyInEasyLevel = false;
            
            if (PlayerPrefs.GetInt("difficulty") != 1 && !isRandom)
                if (ge.battlefieldArray[player2AreaI, player2AreaJ].tag == "6")
                {
                    if ((!(newI >= ge.heightInRows - 1) &&
                            ge.battlefieldArray[newI + 1, newJ].state == "Player1" && ge.battlefieldArray[newI + 1, newJ].tag == "1"))
                        notUsingDefenseStategyInEasyLevel = true;
                    if ((!(newJ >= ge.widthInColums - 1) &&
                            ge.battlefieldArray[newI, newJ + 1].state == "Player1" && ge.battlefieldArray[newI, newJ + 1].tag == "1"))
                        notUsingDefenseStategyInEasyLevel = true;
                    if ((newJ > 0) &&
                            ge.battlefieldArray[newI, newJ - 1].state == "Player1" && ge.battlefieldArray[newI, newJ - 1].tag == "1")
                        notUsingDefenseStategyInEasyLevel = true;

                    if (notUsingDefenseStategyInEasyLevel == false)
                        CheckSurroundingsSupport(newI, newJ, player2AreaI, player2AreaJ, player1AreaI, player1AreaJ);

                }
                else
                    CheckSurroundingsSupport(newI, newJ, player2AreaI, player2AreaJ, player1AreaI, player1AreaJ);
            else
                CheckSurroundingsSupport(newI, newJ, player2AreaI, player2AreaJ, player1AreaI, player1AreaJ);
        }



        // Lower neighbour, tried only below the last row. No upward neighbour is ever tried, so
        // computer pieces never step toward row 0.
        if (player2AreaI < ge.heightInRows - 1){ //bierz go do obrony - wykluczajac te elementy ktore znajduja sie w dolnym skrajnym polu
            newI = player2AreaI + 1;
            newJ = player2AreaJ;
            notUsingDefenseStategyInEasyLevel = false;
            
            if (PlayerPrefs.GetInt("difficulty") != 1 && !isRandom)
                if (ge.battlefieldArray[player2AreaI, player2AreaJ].tag == "6")
                {
                    if ((!(newI >= ge.heightInRows - 1) &&
                            ge.battlefieldArray[newI + 1, newJ].state == "Player1" && ge.battlefieldArray[newI + 1, newJ].tag == "1"))
                        notUsingDefenseStategyInEasyLevel = true;
                    if ((!(newJ >= ge.widthInColums - 1) &&
                            ge.battlefieldArray[newI , newJ + 1].state == "Player1" && ge.battlefieldArray[newI, newJ + 1].tag == "1"))
                        notUsingDefenseStategyInEasyLevel = true;
                    if ((newJ > 0) &&
                            ge.battlefieldArray[newI , newJ - 1].state == "Player1" && ge.battlefieldArray[newI, newJ - 1].tag == "1")
                        notUsingDefenseStategyInEasyLevel = true;

                    if (notUsingDefenseStategyInEasyLevel == false)
                        CheckSurroundingsSupport(newI, newJ, player2AreaI, player2AreaJ, player1AreaI, player1AreaJ);

                }
                else
                    CheckSurroundingsSupport(newI, newJ, player2AreaI, player2AreaJ, player1AreaI, player1AreaJ);
            else
                CheckSurroundingsSupport(newI, newJ, player2AreaI, player2AreaJ, player1AreaI, player1AreaJ);
        }



    }

    /// <summary>
    /// Adds (newI, newJ) to newMoveAttackList if the step is strictly closer to (player1AreaI,
    /// player1AreaJ) than distanceToEnemy and the cell can be entered: it must be Empty, a player
    /// 'T' or 'M', or a player numbered piece the mover may attack. Cells held by Player2 are never
    /// added.
    /// </summary>
    public void CheckSurroundingsSupport(int newI, int newJ, int player2AreaI, int player2AreaJ, int player1AreaI, int player1AreaJ)
    {
        //szukanie najkrotszej drogi od 0 do 7 w lewo i w prawo - twj atak
        if (ge.battlefieldArray[newI, newJ].state == "Empty") { //sprawdzaj pole puste i kleyj do listy obojga
            //szukasz najkrotszej drogi do przeciwnika. przeciwnik Player1. ruch w swojej turze. Changing horizontal
            newDistanceToEnemy = System.Math.Abs(player1AreaI - newI) + System.Math.Abs(player1AreaJ - newJ); //distnace to 'player' from CheckSurroundings
            objectCoordinatesCS = new Coordinates(newI, newJ, ge.battlefieldArray[player2AreaI, player2AreaJ].tag);
            // A single step changes Manhattan distance by exactly one, so this keeps only steps
            // that close the gap. For example, with the mover at (1,3) and the target at (5,3), a
            // step to (2,3) gives 3 < 4 and is kept, while (1,2) gives 5 and is dropped.
            if (newDistanceToEnemy < distanceToEnemy) {
                attackPossibilityCounter ++;
                newMoveAttackList.Add(objectCoordinatesCS); // add to attack mave list - THE SMALLEST list
            }
        }
        // Player-held cells: 'T' and 'M' may always be entered; numbered pieces depend on
        // difficulty below.
        if (ge.battlefieldArray[newI, newJ].state == "Player1") {
            if (ge.battlefieldArray[newI, newJ].tag == "T" || ge.battlefieldArray[newI, newJ].tag == "M") {
                //szukasz najkrotszej drogi do przeciwnika. przeciwnik Player1. ruch w swojej turze. Changing horizontal
                newDistanceToEnemy = System.Math.Abs(player1AreaI - newI) + System.Math.Abs(player1AreaJ - newJ);
                objectCoordinatesCS = new Coordinates(newI, newJ, ge.battlefieldArray[player2AreaI, player2AreaJ].tag);
                if (newDistanceToEnemy < distanceToEnemy) {
                    attackPossibilityCounter ++;
                    newMoveAttackList.Add(objectCoordinatesCS); //add to attack move
                }

            } else {
				// decision for attach
                if (PlayerPrefs.GetInt("difficulty") != 1) {

					// On difficulty 2 and 3 a piece attacks only an equal or lower rank, so a '4'
					// may step onto a player '3' or '4' but not a '5'. Int32.Parse needs a numeric
					// mover tag, and no caller in Update passes an own 'M' or 'T'.
					if (System.Int32.Parse(ge.battlefieldArray[player2AreaI, player2AreaJ].tag) >= System.Int32.Parse(ge.battlefieldArray[newI, newJ].tag)) {

                        //szukasz najkrotszej drogi do przeciwnika. przeciwnik Player1. ruch w swojej turze. Changing horizontal
                        newDistanceToEnemy = System.Math.Abs(player1AreaI - newI) + System.Math.Abs(player1AreaJ - newJ);
                        objectCoordinatesCS = new Coordinates(newI, newJ, ge.battlefieldArray[player2AreaI, player2AreaJ].tag);
                        if (newDistanceToEnemy < distanceToEnemy) {
                    
                            attackPossibilityCounter ++;
                            newMoveAttackList.Add(objectCoordinatesCS); //add to attack move
                        }
                    }
                    
                } else {

                    //szukasz najkrotszej drogi do przeciwnika. przeciwnik Player1. ruch w swojej turze. Changing horizontal
                    newDistanceToEnemy = System.Math.Abs(player1AreaI - newI) + System.Math.Abs(player1AreaJ - newJ);
                    
                    objectCoordinatesCS = new Coordinates(newI, newJ, ge.battlefieldArray[player2AreaI, player2AreaJ].tag);
                    
                    if (newDistanceToEnemy < distanceToEnemy) {
                        attackPossibilityCounter ++;
                        newMoveAttackList.Add(objectCoordinatesCS); //add to attack move
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts frame time until timeToWait is reached, then ends the wait and raises
    /// readyForPlayer2Move. At a steady 60 fps (deltaTime about 0.0167) a 0.4 s wait takes about 24
    /// frames, and the next call finishes it.
    /// </summary>
    public void TimeDelay(float timeToWait) {


        // A call only adds time or finishes the wait, never both, so the move starts on the frame
        // after the threshold is crossed.
        if (timer < timeToWait) {
            timer += Time.deltaTime;
        }
        else {
            waitSomeTime = false;
            timer = 0;

            // This is the only place that raises the flag; Update runs the move logic while it is
            // set.
            readyForPlayer2Move = true;


        }
    }

    /// <summary>
    /// Each frame: it resets the turn flag when play returns to Player1 and disables piece
    /// colliders at game end. It starts the 0.4 s delay when Player2's turn begins, and once the
    /// delay is over it chooses and launches exactly one computer move or attack through ge.
    /// </summary>
    public void Update() {

        int selectedMove = 0;
        int randomPercent = 0;

        // final colliders set off
        bool isItTrue = true;

        // Play is back with Player1 after a computer move; resetting counter lets the next Player2
        // turn start a new delay.
        if (ge.currentMove == "Player1" && counter == 1 ) {

                counter = 0;

                // When the game has ended, the Collider2D on every object tagged "1".."6" is
                // disabled so those pieces no longer register 2D collider hits; objects tagged 'T'
                // or 'M' are left as they are.
                if (ge.gameEnd == isItTrue) {

                    spriteRendererToRemove = GameObject.FindGameObjectsWithTag("1");
                    for (int i = 0 ; i < spriteRendererToRemove.GetLength(0) ; i++) {
                        GameObject temp = spriteRendererToRemove[i];
                        if (temp.GetComponent<Collider2D>()) temp.GetComponent<Collider2D>().enabled = false;
                    }

                    spriteRendererToRemove = GameObject.FindGameObjectsWithTag("2");
                    for (int i = 0 ; i < spriteRendererToRemove.GetLength(0) ; i++) {
                        GameObject temp = spriteRendererToRemove[i];
                        if (temp.GetComponent<Collider2D>()) temp.GetComponent<Collider2D>().enabled = false;
                    }


                    spriteRendererToRemove = GameObject.FindGameObjectsWithTag("3");
                    for (int i = 0 ; i < spriteRendererToRemove.GetLength(0) ; i++) {
                        GameObject temp = spriteRendererToRemove[i];
                        if (temp.GetComponent<Collider2D>()) temp.GetComponent<Collider2D>().enabled = false;
                    }

                    spriteRendererToRemove = GameObject.FindGameObjectsWithTag("4");
                    for (int i = 0 ; i < spriteRendererToRemove.GetLength(0) ; i++) {
                        GameObject temp = spriteRendererToRemove[i];
                        if (temp.GetComponent<Collider2D>()) temp.GetComponent<Collider2D>().enabled = false;
                    }

                    spriteRendererToRemove = GameObject.FindGameObjectsWithTag("5");
                    for (int i = 0 ; i < spriteRendererToRemove.GetLength(0) ; i++) {
                        GameObject temp = spriteRendererToRemove[i];
                        if (temp.GetComponent<Collider2D>()) temp.GetComponent<Collider2D>().enabled = false;
                    }

                    spriteRendererToRemove = GameObject.FindGameObjectsWithTag("6");
                    for (int i = 0 ; i < spriteRendererToRemove.GetLength(0) ; i++) {
                        GameObject temp = spriteRendererToRemove[i];
                        if (temp.GetComponent<Collider2D>()) temp.GetComponent<Collider2D>().enabled = false;
                    }
                }
        }

        // counter must be 0, so a turn that is already running does not restart the delay.
        if ((ge.currentMove == "Player2") && (counter == 0) && (ge.gameEnd == false)) {
            counter = 1;
            waitSomeTime = true;
        }

        if (waitSomeTime == isItTrue) {
            TimeDelay(0.4f);
        }


        // Move block, run once per delay. It tries the '1'/'6' rules first, then the move-list
        // search or the random fallback, and finally carries out newMove. The move is carried out
        // only if its stop cell is Empty (a plain move) or held by Player1 (an attack).
        if (readyForPlayer2Move == isItTrue) {

            foundMove = false;
            dontMove1 = false;

            // Clearing lists for temporary damaged. If exist clear
            while (attackList.Count != 0) 
                attackList.RemoveAt(0);

            // The '1'/'6' rules apply only on difficulty 2 and 3.
            if (PlayerPrefs.GetInt("difficulty") != 1) {

				//preventin unit6 from attacking units1 at the beginning of the  game
                if (units1List.Count != 0)
                    while (units1List.Count != 0)
                        units1List.RemoveAt(0);

                //scan for all units1
                for (int i = 0 ; i < ge.heightInRows ; i++)
                    for (int j = 0 ; j < ge.widthInColums ; j++)
                        if (ge.battlefieldArray[i, j].state == "Player2" && ge.battlefieldArray[i, j].tag == "1")
                            units1List.Add(new Coordinates(i, j, "1"));
                if (units1List.Count != 0) {

                        // Only the first player '6' in row-major order is used; the flag breaks
                        // out of the inner and the outer loop.
                        bool unit6Found = false;
                        for  (int i = 0 ; i < ge.heightInRows ; i ++) {
                            for (int j = 0 ; j < ge.widthInColums ; j ++)
                                if (ge.battlefieldArray[i, j].state == "Player1" && ge.battlefieldArray[i, j].tag == "6"){
                                    unit6 = new Coordinates(i, j, "6");
                                    unit6Found = true;
                                    break;
                                }
                            if (unit6Found == isItTrue)
                                break;
                        }

                        if (unit6Found == isItTrue) {
                            for (int i = 0 ; i < units1List.Count ; i++){

                                unit1 = (Coordinates)units1List[i];
                                theSmallestDistanceAttack = Mathf.Abs(unit1.areaI - unit6.areaI) + Mathf.Abs(unit1.areaJ - unit6.areaJ);
                                // A computer '1' two steps from the player's '6' freezes every
                                // computer '1' for this turn's move-list search.
                                if (theSmallestDistanceAttack == 2) {
                                    dontMove1 = true;
                                    print("Nie moze ruszyc '1'");
                                }
                                // A computer '1' right next to the player's '6' attacks it,
                                // provided the '1' is not on a larger row than the '6' or than the
                                // player's treasure. If several qualify, the last one in
                                // units1List is kept.
                                if (theSmallestDistanceAttack == 1 && unit1.areaI <= unit6.areaI && unit1.areaI <= ge.player1Treasure.areaI) {
                                    newMove.startI = unit1.areaI;
                                    newMove.startJ = unit1.areaJ;
                                    newMove.stopI = unit6.areaI;
                                    newMove.stopJ = unit6.areaJ;
                                    foundMove = true;
                                    print("Atak 1 na 6");
                                }
                            }
                        }
                }

                
                // Second rule: when no '1' attack was chosen, a computer '6' looks for an adjacent
                // player '1'.
                if (!foundMove) {

                    if (units1List.Count != 0)
                        while (units1List.Count != 0)
                            units1List.RemoveAt(0);
                    //scan for all units1
                    for (int i = 0 ; i < ge.heightInRows ; i++)
                        for (int j = 0 ; j < ge.widthInColums ; j++)
                            if (ge.battlefieldArray[i, j].state == "Player1" && ge.battlefieldArray[i, j].tag == "1")
                                units1List.Add(new Coordinates(i, j, "1"));
                    if (units1List.Count != 0) {

                        bool unit6Found = false;
                        for  (int i = 0 ; i < ge.heightInRows ; i ++) {
                            for (int j = 0 ; j < ge.widthInColums ; j ++)
                                if (ge.battlefieldArray[i, j].state == "Player2" && ge.battlefieldArray[i, j].tag == "6"){
                                    unit6 = new Coordinates(i, j, "6");
                                    unit6Found = true;
                                    break;
                                }
                            if (unit6Found == isItTrue)
                                break;
                        }

                        if (unit6Found == isItTrue) {
                            for (int i = 0 ; i < units1List.Count ; i++){
                                unit1 = (Coordinates)units1List[i];
                                theSmallestDistanceAttack = Mathf.Abs(unit1.areaI - unit6.areaI) + Mathf.Abs(unit1.areaJ - unit6.areaJ);
                                // The computer '6' attacks only a player '1' that is not on a
                                // smaller row than itself; as in the first rule, a later match
                                // overwrites an earlier one.
                                if (theSmallestDistanceAttack == 1 && unit6.areaI <= unit1.areaI){
                                    newMove.startI = unit6.areaI;
                                    newMove.startJ = unit6.areaJ;
                                    newMove.stopI = unit1.areaI;
                                    newMove.stopJ = unit1.areaJ;
                                    foundMove = true;
                                    print("Atak 6 na 1");
                                }
                            }
                        }

                    }
                }
            }

            // Start values above any real board distance, so the first scored pair always sets a
            // new minimum.
            if (!foundMove) {
                //start the smallest size for a distance diferencing. Max distance on board is 12
                theSmallestDistanceDefense = 999;
                theSmallestDistanceAttack = 999;

                //default
                if (PlayerPrefs.GetInt("difficulty") == 1)
                    range = 180;
                if (PlayerPrefs.GetInt("difficulty") == 2)
                    range = 140;
                if (PlayerPrefs.GetInt("difficulty") == 3)
                    range = 90;


                 // The lower the difficulty, the wider the range and the more often the draw
                 // exceeds 80. A result of 80 or less happens for Random.value below about 0.44
                 // with range 180, 0.57 with 140, and 0.89 with 90. Otherwise, or when ge.moveList
                 // is empty, the random fallback is used.
                 moveListOrRandom = MyRandom(1, range);
                if (moveListOrRandom <= 80 && ge.moveList.Count != 0) {

                    // Scores every pair of a ge.moveList entry (the player-side target) and a
                    // computer piece, keeping the qualifying pairs at the smallest distance in
                    // attackList.
                    for (int t = 0; t < ge.moveList.Count; t ++) {
                        //ustawienie wszystkich potezych ruchow dla 'player2'
                        objectCoordinates = (Coordinates)ge.moveList[t];

                        for (int iD = 0 ; iD < ge.heightInRows ; iD ++) {
                            for (int jD = 0 ; jD < ge.widthInColums ; jD ++) {
                                if (ge.battlefieldArray[iD, jD].state == "Player2") {//co player2 moze ruszyc

                                    //Dont move '1'
                                    if (ge.battlefieldArray[iD, jD].tag == "1" && dontMove1 == isItTrue) {
                                        continue;
                                    }

                                    distanceToEnemy = Mathf.Abs(objectCoordinates.areaI - iD) + Mathf.Abs(objectCoordinates.areaJ - jD);
                                    // Coin flip that only the equal-rank rule uses; about half of
                                    // the equal-rank pairs are considered.
                                    attackOrDefense = MyRandom(0, 1);
                                    nearestPlayer1 = objectCoordinates;
                                    nearestPlayer2 = new Coordinates(iD, jD, ge.battlefieldArray[iD, jD].tag);
                                    objectCompare = new UnitsCompare(nearestPlayer1.areaI, nearestPlayer1.areaJ, nearestPlayer1.tag, nearestPlayer2.areaI, nearestPlayer2.areaJ, nearestPlayer2.tag);

                                    // A pair at the current minimum is appended without clearing
                                    // the list; with the 999 start value no pair ties on the first
                                    // pass.
                                    if (distanceToEnemy == theSmallestDistanceAttack) {

                                        // The computer's own 'M' and 'T' never move.
                                        if (nearestPlayer2.tag == "M" || nearestPlayer2.tag == "T") {
                                            //do not attack 'M' and 'T'
                                        } else if (nearestPlayer1.tag == "T") {
                                            //str "T" - attack with everyrhing except 'M'
                                            //get surroundings for a "Player2" with new positions for "Player1"
                                            CheckSurroundings(nearestPlayer1.areaI, nearestPlayer1.areaJ, nearestPlayer2.areaI, nearestPlayer2.areaJ, false);

                                            if (attackPossibilityCounter > 0)
                                                attackList.Add(objectCompare);

                                        } else if (nearestPlayer1.tag == "M" && nearestPlayer2.tag == "1") {
                                            CheckSurroundings(nearestPlayer1.areaI, nearestPlayer1.areaJ, nearestPlayer2.areaI, nearestPlayer2.areaJ, false);

                                            if (attackPossibilityCounter > 0)
                                                attackList.Add(objectCompare);

                                        } else {
                                            //attack above current, e.g. soldiers / '1'
                                            nearestPlayer2Num = System.Int32.Parse(nearestPlayer2.tag);
                                            nearestPlayer1Num = System.Int32.Parse(nearestPlayer1.tag);

                                            // Equal rank qualifies only on a coin flip of 1 and
                                            // when the mover is not on a larger row than its
                                            // target.
                                            if (nearestPlayer2Num == nearestPlayer1Num && nearestPlayer2.areaI <= nearestPlayer1.areaI && attackOrDefense == 1) {

                                                //get surroundings for a "Player2" with new positions for "Player1"
                                                CheckSurroundings(nearestPlayer1.areaI, nearestPlayer1.areaJ, nearestPlayer2.areaI, nearestPlayer2.areaJ, false);

                                                if (attackPossibilityCounter > 0)
                                                    attackList.Add(objectCompare);
                                            }
											
											// A higher-ranked mover qualifies when it is not on a
											// larger row than its target. For example, a '4' at
											// row 2 against a player '3' at row 4 qualifies if
											// CheckSurroundings finds a closer step.
											if (nearestPlayer2Num > nearestPlayer1Num && nearestPlayer2.areaI <= nearestPlayer1.areaI) {//Nie moze skakac przez szeregi
                                                CheckSurroundings(nearestPlayer1.areaI, nearestPlayer1.areaJ, nearestPlayer2.areaI, nearestPlayer2.areaJ, false);

                                                if (attackPossibilityCounter > 0)
                                                    attackList.Add(objectCompare);
                                            }
                                        }
                                    }

									// A strictly smaller distance: the pair is tested by the same
									// rules, but only the numbered branches lower
									// theSmallestDistanceAttack and clear the list.
									if (distanceToEnemy < theSmallestDistanceAttack) {
										//szukamy najkrodszej drogi do ataku, ustalamy najkrotsza droge do ataku

										//do not attack 'M'
                                        if (nearestPlayer2.tag == "M" || nearestPlayer2.tag == "T") {
                                            continue;
                                        }
										//str "T" - attack with everyrhing except 'M'
                                        else if (nearestPlayer1.tag == "T") {
                                            //get surroundings for a "Player2" with new positions for "Player1"
                                            CheckSurroundings(nearestPlayer1.areaI, nearestPlayer1.areaJ, nearestPlayer2.areaI, nearestPlayer2.areaJ, false);

                                            if (attackPossibilityCounter > 0)
                                                attackList.Add(objectCompare);
                                        } else if (nearestPlayer1.tag == "M" && nearestPlayer2.tag == "1") {
                                            // same as above - get surroundings for a "Player2" with new positions for "Player1"
                                            CheckSurroundings(nearestPlayer1.areaI, nearestPlayer1.areaJ, nearestPlayer2.areaI, nearestPlayer2.areaJ, false);

                                            if (attackPossibilityCounter > 0)
                                                attackList.Add(objectCompare);
                                        } else {
                                            //attack above current, e.g. soldiers
                                            nearestPlayer2Num = System.Int32.Parse(nearestPlayer2.tag);
                                            nearestPlayer1Num = System.Int32.Parse(nearestPlayer1.tag);

                                            if (nearestPlayer2Num == nearestPlayer1Num && nearestPlayer2.areaI <= nearestPlayer1.areaI && attackOrDefense == 1) {

                                                // get surroundings for a "Player2" with new positions for "Player1"
                                                CheckSurroundings(nearestPlayer1.areaI, nearestPlayer1.areaJ, nearestPlayer2.areaI, nearestPlayer2.areaJ, false);

                                                if (attackPossibilityCounter > 0) {

                                                    // Example: a qualifying pair at distance 5 sets the
                                                    // minimum to 5; a later one at 3 clears the list and
                                                    // sets it to 3, and afterwards another pair at 3 is
                                                    // appended through the tie branch.
                                                    theSmallestDistanceAttack = distanceToEnemy;

                                                    // lets delete ArrayList of move candidates and replace with a new one
                                                    while (attackList.Count != 0) attackList.RemoveAt(0);

                                                    attackList.Add(objectCompare);
                                                }
                                            }
											
											if (nearestPlayer2Num > nearestPlayer1Num && nearestPlayer2.areaI <= nearestPlayer1.areaI) {//nie moze skakac przez szereg

                                                // same as above - get surroundings for a "Player2" with new positions for "Player1"
                                                CheckSurroundings(nearestPlayer1.areaI, nearestPlayer1.areaJ, nearestPlayer2.areaI, nearestPlayer2.areaJ, false);
                                                if (attackPossibilityCounter > 0) {

                                                    theSmallestDistanceAttack = distanceToEnemy;

                                                    // lets delete ArrayList of move candidates and replace with a new one
                                                    while (attackList.Count != 0) attackList.RemoveAt(0);

                                                    attackList.Add(objectCompare);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // With no candidates, foundMove is set only to skip the selection loop, and 81
                    // sends control to the random fallback, which sets foundMove to false again.
                    if (attackList.Count != 0) {
					} else {
                        foundMove = true;
                        moveListOrRandom = 81;
					}

                    if (moveListOrRandom <= 80) {
                        // Draws candidates at random without replacement until one yields a move.
                        // Each draw re-runs CheckSurroundings for that pair, because
                        // newMoveAttackList still holds the steps of the last pair scored above.
                        while (!foundMove) {

                            if (attackList.Count != 0) {

                                newPossibility = MyRandom(0, attackList.Count - 1);

                                //collect an attck Array
                                objectCompare = (UnitsCompare)attackList[newPossibility];

                                // check for attack surroundings for a "Player2" with new positions for "Player1".
                                // the same as the above but different parameters
                                CheckSurroundings(objectCompare.player1I, objectCompare.player1J, objectCompare.player2I, objectCompare.player2J, false);

                                // The drawn pair is removed at once, so a pair that yields no move
                                // is not drawn again and the loop always ends.
                                attackList.RemoveAt(newPossibility);

                                if (newMoveAttackList.Count != 0) {

                                    bool findObject = false;
                                    // Steps are listed left, right, then down, and only the down
                                    // step changes the row. So findObject means a down step exists
                                    // and selectedMove points to it; otherwise the first sideways
                                    // step is used.
                                    for (int i = 0; i < newMoveAttackList.Count; i ++) {
                                        objectCoordinates = (Coordinates)newMoveAttackList[i];
                                        if (objectCoordinates.areaI != objectCompare.player2I) {
                                            selectedMove = i; //Selected option
                                            findObject = true;
                                        }
                                    }

                                    if (findObject == false) selectedMove = 0; //bo nawet jak nie znajdzie ruchu w poziomie to wybierz ruch

                                    objectCoordinates = (Coordinates)newMoveAttackList[selectedMove];

                                    // Difficulty 1: about 60 % of the time the chosen step is
                                    // taken as it is; otherwise it goes through the same treasure
                                    // and mine handling as the harder levels.
                                    if (PlayerPrefs.GetInt("difficulty") == 1) {
                                        // difficulty 1 move
                                        randomPercent = MyRandom(0, 100);

                                        // percental difference for random move
                                        if (randomPercent < 60) {
                                            // MyRandom(0,100) < 60 holds for Random.value below
                                            // about 0.595.
                                            newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);

                                            foundMove = true;

                                        } else if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag != "T") {
                                            // not going to 'T'

                                            if (Mathf.Abs(objectCoordinates.areaI - ge.player1Treasure.areaI) + Mathf.Abs(objectCoordinates.areaJ - ge.player1Treasure.areaJ) > 2) {
                                                //major go to different area lines

                                                if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag == "M" && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Player1" && findObject == true) {
                                                    // 'M', Tank 'Player1', move in horizontal

                                                    if (ge.battlefieldArray[objectCompare.player2I, objectCompare.player2J].tag == "1") {
                                                        // direct attack from 'M' on 'Player1'1'

                                                        newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);

                                                        foundMove = true;

                                                    } else {
                                                        // attack from behind

                                                        while (safeJPositionList.Count != 0) safeJPositionList.RemoveAt(0);

                                                        //Scaning
                                                        for (int i = 0; i < ge.widthInColums ; i ++) {
                                                            // Collects columns in the mine's row that are Empty
                                                            // or hold a player numbered piece of rank not above
                                                            // the mover's. For example, a '3' mover accepts
                                                            // columns with a player '1', '2' or '3'.
                                                            if (ge.battlefieldArray[objectCoordinates.areaI, i].state == "Empty")
                                                                safeJPositionList.Add(i);
                                                            if (ge.battlefieldArray[objectCoordinates.areaI, i].state == "Player1" &&
                                                                ge.battlefieldArray[objectCoordinates.areaI, i].tag != "M" &&
                                                                ge.battlefieldArray[objectCoordinates.areaI, i].tag != "T" &&
                                                                System.Int32.Parse(ge.battlefieldArray[objectCoordinates.areaI, i].tag) <= System.Int32.Parse(ge.battlefieldArray[objectCompare.player2I, objectCompare.player2J].tag))
                                                                safeJPositionList.Add(i);
                                                        }

                                                        //Find the closet point for a safe zone in a row (I) - actual close area minimalazing jump (J)
                                                        nearestSafeJPosition = 10; //some random high number
                                                        // 10 is larger than any column gap when columns run
                                                        // 0..7, as the layout bounds assume, so the first
                                                        // listed column always replaces it.
                                                        smallestJDistance = 10; //some random high number
                                                        if (safeJPositionList.Count != 0) {
                                                            // Picks the listed column nearest the step's column;
                                                            // on equal gaps the earlier column wins. For
                                                            // example, with the step in column 3 and candidates
                                                            // 0, 5 and 6, the gaps are 3, 2 and 3, so column 5
                                                            // is chosen.
                                                            for (int i = 0; i < safeJPositionList.Count; i ++) {
                                                                if (Mathf.Abs(System.Int32.Parse(safeJPositionList[i].ToString()) - objectCoordinates.areaJ) < smallestJDistance) {
                                                                    smallestJDistance = Mathf.Abs(System.Int32.Parse(safeJPositionList[i].ToString()) - objectCoordinates.areaJ);
                                                                    nearestSafeJPosition = System.Int32.Parse(safeJPositionList[i].ToString());
                                                                }
                                                            }
                                                            //find the closest area in row for attackrow

                                                            if (nearestSafeJPosition - objectCompare.player2J > 0) {
                                                                //it has to be increment, because the area behind 'M' Tank
                                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCompare.player2I, objectCoordinates.areaJ + 1, objectCoordinates.tag);

                                                                // The mover slides one column to the right in its
                                                                // own row, for example from (2,3) to (2,4). If no
                                                                // column qualified, nothing is set and the next pair
                                                                // is drawn.
                                                                foundMove = ge.battlefieldArray[objectCompare.player2I, objectCoordinates.areaJ + 1].state != "Player2"; // not onto its own unit

                                                            } else {
                                                                // Nearest column on the left or in the same column:
                                                                // the mover slides one column to the left in its own
                                                                // row.
                                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCompare.player2I, objectCoordinates.areaJ - 1, objectCoordinates.tag);

                                                                foundMove = ge.battlefieldArray[objectCompare.player2I, objectCoordinates.areaJ - 1].state != "Player2"; // not onto its own unit
                                                            }
                                                        }
                                                    }
                                                }

                                                //it is in the same line
                                                if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag == "M" && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Player1" && !findObject) {
                                                    //equal line - simple attack - directly at 'M'

                                                    if (ge.battlefieldArray[objectCompare.player2I, objectCompare.player2J].tag == "1") {
                                                        // direct attack from 'M' on 'Player1'1'

                                                        newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);

                                                        // A sideways step onto a player 'M' is taken only by
                                                        // a '1'; any other mover leaves foundMove false and
                                                        // the next pair is drawn.
                                                        foundMove = true;

                                                    } else
                                                        // disable attack on 'M'
                                                        foundMove = false;
                                                }
                                            }
                                            // attack with 'T'
                                            // not carefull analysis and selection but attack with simple move to treasure future area       
                                            else if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag == "M" && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Player1") {

                                                // Within two steps of the player's treasure, any
                                                // mover steps onto a player 'M' with no rank test.
                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);
                                                foundMove = true;
                                            }

                                            // 'Player1' and not 'M'
                                            if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag != "M" && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Player1") {

                                                // For every step not onto 'T', a player piece other
                                                // than 'M' is attacked as it is, and an Empty cell
                                                // is moved into as it is.
                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);
                                                foundMove = true;
                                            }

                                            // no Player2 obstacles
                                            if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Empty") {

                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);

                                                foundMove = true;
                                            }

                                        } else {
                                            // same as '1' but for others units

                                            newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);
                                            // A step onto the player's 'T' is always taken.
                                            foundMove = true;
                                        }
                                    }


                                    // Difficulty 2 follows the same rules as difficulty 1, but
                                    // takes the plain step only for Random.value below about
                                    // 0.195, roughly a fifth of the time.
                                    if (PlayerPrefs.GetInt("difficulty") == 2) {
                                        
                                        randomPercent = MyRandom(0, 100);

                                        // percental difference for random move
                                        if (randomPercent < 20) {

                                            // randome move
                                            newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);

                                            foundMove = true;

                                        } else if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag != "T") {

                                            // width = 8 and high = 4
                                            if (Mathf.Abs(objectCoordinates.areaI - ge.player1Treasure.areaI) + Mathf.Abs(objectCoordinates.areaJ - ge.player1Treasure.areaJ) > 2) {
                                                //major go to different area lines

                                                if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag == "M" && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Player1" && findObject == true) {
                                                    // 'M', Tank 'Player1', move in horizontal
                                                    if (ge.battlefieldArray[objectCompare.player2I, objectCompare.player2J].tag == "1") {
                                                        // direct attack from 'M' on 'Player1'1'
                                                        newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);
                                                        foundMove = true;

                                                    } else {
                                                        // attack from behind

                                                        while (safeJPositionList.Count != 0) safeJPositionList.RemoveAt(0);

                                                        //Scaning
                                                        for (int i = 0; i < ge.widthInColums ; i ++) {
                                                            if (ge.battlefieldArray[objectCoordinates.areaI, i].state == "Empty")
                                                                safeJPositionList.Add(i);
                                                            if (ge.battlefieldArray[objectCoordinates.areaI, i].state == "Player1" &&
                                                                ge.battlefieldArray[objectCoordinates.areaI, i].tag != "M" &&
                                                                ge.battlefieldArray[objectCoordinates.areaI, i].tag != "T" &&
                                                                System.Int32.Parse(ge.battlefieldArray[objectCoordinates.areaI, i].tag) <= System.Int32.Parse(ge.battlefieldArray[objectCompare.player2I, objectCompare.player2J].tag))
                                                                safeJPositionList.Add(i);
                                                        }

                                                        //Find the closet point for a safe zone in a row (I) - actual close area minimalazing jump (J)
                                                        nearestSafeJPosition = 10; //some random high number
                                                        smallestJDistance = 10; //some random high number
                                                        if (safeJPositionList.Count != 0) {

                                                            for (int i = 0; i < safeJPositionList.Count; i ++) {
                                                                int pos = System.Int32.Parse(safeJPositionList[i].ToString());
                                                                if (Mathf.Abs( pos - objectCoordinates.areaJ) < smallestJDistance) {
                                                                    smallestJDistance = Mathf.Abs(pos - objectCoordinates.areaJ);
                                                                    nearestSafeJPosition = pos;
                                                                }
                                                            }
                                                            //find the closest area in row for attackrow

                                                            if (nearestSafeJPosition - objectCompare.player2J > 0) { 
                                                                //it has to be increment, because the area is behind 'M'
                                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCompare.player2I, objectCoordinates.areaJ + 1, objectCoordinates.tag);

                                                                foundMove = ge.battlefieldArray[objectCompare.player2I, objectCoordinates.areaJ + 1].state != "Player2"; // not onto its own unit
                                                            } else {
                                                                //go left from M
                                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCompare.player2I, objectCoordinates.areaJ - 1, objectCoordinates.tag);

                                                                foundMove = ge.battlefieldArray[objectCompare.player2I, objectCoordinates.areaJ - 1].state != "Player2"; // not onto its own unit
                                                            }
                                                        }
                                                    }
                                                }

                                                //it is in the same line
                                                if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag == "M" && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Player1" && findObject == false) {
                                                    //equal line - simple attack - directly at 'M'

                                                    if (ge.battlefieldArray[objectCompare.player2I, objectCompare.player2J].tag == "1") {
                                                        // direct attack from 'M' on 'Player1'1'

                                                        newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);

                                                        foundMove = true;

                                                    } else
                                                        // disable attack on 'M'
                                                        foundMove = false;
                                                }
                                            }
                                            // attack with 'T'
                                            // not carefull analysis and selection but attack with simple move to treasure future area       
                                            else if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag == "M" && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Player1") {

                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);
                                                foundMove = true;
                                            }

                                            // 'Player1' and not 'M'
                                            if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag != "M" && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Player1") {

                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);
                                                foundMove = true;
                                            }

                                            // no Player2 obstacles
                                            if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Empty") {

                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);

                                                foundMove = true;
                                            }

                                        } else {
                                            // same as '1' but for others units

                                            newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);
                                            foundMove = true;
                                        }
                                    }

                                    // Difficulty 3 always applies the treasure and mine handling,
                                    // with no plain-step shortcut.
                                    if (PlayerPrefs.GetInt("difficulty") == 3) {

                                        if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag != "T") {

                                            // width = 8 and high = 4
                                            if (Mathf.Abs(objectCoordinates.areaI - ge.player1Treasure.areaI) + Mathf.Abs(objectCoordinates.areaJ - ge.player1Treasure.areaJ) > 2) {
                                                //major go to different area lines

                                                if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag == "M" && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Player1" && findObject == true) {
                                                    // 'M', Tank 'Player1', move in horizontal
                                                    if (ge.battlefieldArray[objectCompare.player2I, objectCompare.player2J].tag == "1") {
                                                        // direct attack from 'M' on 'Player1'1'
                                                        newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);
                                                        foundMove = true;
                                                    } else {
                                                        // attack from behind

                                                        while (safeJPositionList.Count != 0) safeJPositionList.RemoveAt(0);

                                                        //Scaning
                                                        for (int i = 0; i < ge.widthInColums ; i ++) {
                                                            if (ge.battlefieldArray[objectCoordinates.areaI, i].state == "Empty")
                                                                safeJPositionList.Add(i);
                                                            if (ge.battlefieldArray[objectCoordinates.areaI, i].state == "Player1" &&
                                                                ge.battlefieldArray[objectCoordinates.areaI, i].tag != "M" &&
                                                                ge.battlefieldArray[objectCoordinates.areaI, i].tag != "T" &&
                                                                System.Int32.Parse(ge.battlefieldArray[objectCoordinates.areaI, i].tag) <= System.Int32.Parse(ge.battlefieldArray[objectCompare.player2I, objectCompare.player2J].tag))
                                                                safeJPositionList.Add(i);
                                                        }

                                                        //Find the closet point for a safe zone in a row (I) - actual close area minimalazing jump (J)
                                                        nearestSafeJPosition = 10; //some random high number
                                                        smallestJDistance = 10; //some random high number
                                                        if (safeJPositionList.Count != 0) {
                                                            for (int i = 0; i < safeJPositionList.Count; i ++) {
                                                                int pos = System.Int32.Parse(safeJPositionList[i].ToString());
                                                                if (Mathf.Abs( pos - objectCoordinates.areaJ) < smallestJDistance) {
                                                                    smallestJDistance = Mathf.Abs(pos - objectCoordinates.areaJ);
                                                                    nearestSafeJPosition = pos;
                                                                }
                                                            }
                                                            //find the closest area in row for attackrow

                                                            if (nearestSafeJPosition - objectCompare.player2J > 0) { 
                                                                //it has to be increment, because the area is behind 'M'
                                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCompare.player2I, objectCoordinates.areaJ + 1, objectCoordinates.tag);

                                                                foundMove = ge.battlefieldArray[objectCompare.player2I, objectCoordinates.areaJ + 1].state != "Player2"; // not onto its own unit
                                                            } else {
                                                                //go left from M
                                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCompare.player2I, objectCoordinates.areaJ - 1, objectCoordinates.tag);

                                                                foundMove = ge.battlefieldArray[objectCompare.player2I, objectCoordinates.areaJ - 1].state != "Player2"; // not onto its own unit
                                                            }
                                                        }
                                                    }
                                                }

                                                //it is in the same line
                                                if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag == "M" && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Player1" && findObject == false) {
                                                    //equal line - simple attack - directly at 'M'

                                                    if (ge.battlefieldArray[objectCompare.player2I, objectCompare.player2J].tag == "1") {
                                                        // direct attack from 'M' on 'Player1'1'

                                                        newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);

                                                        foundMove = true;
                                                    } else
                                                        // disable attack on 'M'
                                                        foundMove = false;
                                                }
                                            }
                                            // attack with 'T'
                                            // not carefull analysis and selection but attack with simple move to treasure future area       
                                            else if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag == "M" && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Player1") {

                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);
                                                foundMove = true;
                                            }

                                            // 'Player1' and not 'M'
                                            if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].tag != "M" && ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Player1") {
                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);
                                                foundMove = true;
                                            }

                                            // no Player2 obstacles
                                            if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ].state == "Empty") {
                                                newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);

                                                foundMove = true;
                                            }

                                        } else {
                                            // same as '1' but for others units

                                            newMove = new NewMove(objectCompare.player2I, objectCompare.player2J, objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.tag);
                                            foundMove = true;
                                        }
                                    }
                                }

                            } else {
                                // Every candidate failed, so the random fallback runs instead.
                                foundMove = true;
                                moveListOrRandom = 81;
                            }
                        }
                    }
                } else
                    moveListOrRandom = 81;

                if (moveListOrRandom >= 81) {
                    foundMove = false;
                    // Makes the scan run once per turn; pieces dropped from the list are not
                    // scanned again, so the loop ends either with a move or through the break when
                    // the list is empty.
                    bool randomMoveListFilled = false;
                    ArrayList otherUnitsList = new ArrayList();
                    // Random fallback: gather computer pieces (not 'T' or 'M') that could step
                    // closer to the player's treasure. Then pick one and try its down, left and
                    // right moves onto empty or player cells. A piece with no such move is dropped
                    // and another is drawn. When no piece can step closer, all of them are
                    // gathered; when none is left, no move is made this turn.
                    while (!foundMove) {

                        if (randomMoveList.Count == 0 && !randomMoveListFilled) {
                            randomMoveListFilled = true;
                            for (int i = 0; i < ge.heightInRows; i++)
                                for (int j = 0; j < ge.widthInColums; j++)
                                    if (ge.battlefieldArray[i, j].state == "Player2"
                                        && ge.battlefieldArray[i, j].tag != "M"
                                        && ge.battlefieldArray[i, j].tag != "T") {

                                        objectCoordinates = new Coordinates(i, j, ge.battlefieldArray[i, j].tag);
                                        // isRandom is true, so the '6' rule is skipped, and
                                        // progress is measured toward the player's treasure cell.
                                        CheckSurroundings(ge.player1Treasure.areaI, ge.player1Treasure.areaJ, objectCoordinates.areaI, objectCoordinates.areaJ, true);

                                        if (attackPossibilityCounter > 0)
                                            randomMoveList.Add(objectCoordinates);
                                        else
                                            otherUnitsList.Add(objectCoordinates);


                                    }
                            // No piece can get closer to the treasure, so every movable piece is
                            // allowed.
                            if (randomMoveList.Count == 0) randomMoveList.AddRange(otherUnitsList);
                        }
                        // No computer piece has any legal step this turn; foundMove stays false
                        // and nothing is carried out.
                        if (randomMoveList.Count == 0) break;
                        int positionInTable = MyRandom(0, randomMoveList.Count - 1);

                        objectCoordinates = (Coordinates)randomMoveList[positionInTable];

                        int positionInTable2;
                        // Tries down, left and right only, onto Empty or player cells with no rank
                        // check. For example, a '2' may be sent onto a player '6'.
                        if (objectCoordinates.areaI < ge.heightInRows - 1) {

                            if (ge.battlefieldArray[objectCoordinates.areaI + 1, objectCoordinates.areaJ].state == "Empty" ||
                                ge.battlefieldArray[objectCoordinates.areaI + 1, objectCoordinates.areaJ].state == "Player1") {
                                newMove = new NewMove(objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.areaI + 1, objectCoordinates.areaJ, objectCoordinates.tag);
                                randomNewMoveList.Add(newMove);
                            }
                        }

                        if (objectCoordinates.areaJ > 0) {
                            if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ - 1].state == "Empty" ||
                                ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ - 1].state == "Player1") {
                                newMove = new NewMove(objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.areaI, objectCoordinates.areaJ - 1, objectCoordinates.tag);
                                randomNewMoveList.Add(newMove);
                            }
                        }
                        if (objectCoordinates.areaJ < ge.widthInColums - 1) {

                            if (ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ + 1].state == "Empty" ||
                                ge.battlefieldArray[objectCoordinates.areaI, objectCoordinates.areaJ + 1].state == "Player1") {
                                newMove = new NewMove(objectCoordinates.areaI, objectCoordinates.areaJ, objectCoordinates.areaI, objectCoordinates.areaJ + 1, objectCoordinates.tag);
                                randomNewMoveList.Add(newMove);
                            }
                        }

                        // One legal step of the drawn piece is chosen at random.
                        if (randomNewMoveList.Count != 0) {
                            positionInTable2 = MyRandom(0, randomNewMoveList.Count - 1);

                            newMove = (NewMove)randomNewMoveList[positionInTable2];

                            foundMove = true;
                        } else {
                            print("pozycja " + positionInTable + ": ruch losowy jest niemozliwy");
                            // The piece has no legal step, so it is dropped and another piece is
                            // drawn; randomNewMoveList is still empty at this point.
                            randomMoveList.RemoveAt(positionInTable);
                        }

                        // Both lists are fields, so they are emptied before the next turn uses
                        // them.
                        if (foundMove == isItTrue) {
                            while (randomMoveList.Count != 0) randomMoveList.RemoveAt(0);
                            while (randomNewMoveList.Count != 0) randomNewMoveList.RemoveAt(0);
                        }

                    }
                }
            }

            // Plain move: the board is updated first, then the sprite and its start and end points
            // are handed to ge, which animates the move.
            if (foundMove && ge.battlefieldArray[newMove.stopI, newMove.stopJ].state == "Empty") {
                //move

                ge.battlefieldArray[newMove.startI, newMove.startJ].state = "Empty";
                // The start cell becomes Empty but keeps its tag, and the tag search below reads
                // that tag to find the moving sprite.
                ge.battlefieldArray[newMove.stopI, newMove.stopJ].state = "Player2";
                ge.battlefieldArray[newMove.stopI, newMove.stopJ].tag = newMove.tag;

                // Cell positions are screen coordinates, so they are turned into world points at
                // depth ge.zLie.
                ge.player2ForMove.start = Camera.main.ScreenToWorldPoint(new Vector3(ge.battlefieldArray[newMove.startI, newMove.startJ].posX, ge.battlefieldArray[newMove.startI, newMove.startJ].posY, ge.zLie));
                ge.player2ForMove.stop = Camera.main.ScreenToWorldPoint(new Vector3(ge.battlefieldArray[newMove.stopI, newMove.stopJ].posX, ge.battlefieldArray[newMove.stopI, newMove.stopJ].posY, ge.zLie));
                // Collects every object with the mover's tag, then picks the one whose world
                // position matches the start cell.
                lookForPlayer2Array = GameObject.FindGameObjectsWithTag(ge.battlefieldArray[newMove.startI, newMove.startJ].tag);
                positionPlayer2 = Camera.main.ScreenToWorldPoint(new Vector3(ge.battlefieldArray[newMove.startI, newMove.startJ].posX, ge.battlefieldArray[newMove.startI, newMove.startJ].posY, ge.zLie));
                for (int i = 0; i < lookForPlayer2Array.GetLength(0); i ++) {
                    // Exact float equality on x and y; there is no break, so if several match, the
                    // last one is used.
                    if (lookForPlayer2Array[i].transform.position.x == positionPlayer2.x)
                        if (lookForPlayer2Array[i].transform.position.y == positionPlayer2.y) {
                            ge.player2ForMove.@object = lookForPlayer2Array[i]; //wybor obiektu
                        }

                }


                // Tells ge this is a plain move, then starts its Player2 move sequence.
                ge.player2Attacked = false;

                ge.startFlowPlayer2 = true;

            }
            // The move branch above has already turned a moved-into cell into "Player2", so this
            // attack branch cannot also run for the same move.
            if (foundMove && ge.battlefieldArray[newMove.stopI, newMove.stopJ].state == "Player1") {
                //attack

                print("WYNIK: atak z pola   " + newMove.startI + " " + newMove.startJ + "   na pole   " + newMove.stopI + " " + newMove.stopJ);

                // The lunge point lies 30 % of the way to the target, cast to int. For example,
                // start posX 100 and target 200 give 130, and start 200 and target 100 give 170;
                // with no offset the start coordinate is kept.
                diffXAttackPosition = ge.battlefieldArray[newMove.stopI, newMove.stopJ].posX - ge.battlefieldArray[newMove.startI, newMove.startJ].posX;
                diffYAttackPosition = ge.battlefieldArray[newMove.stopI, newMove.stopJ].posY - ge.battlefieldArray[newMove.startI, newMove.startJ].posY;
                

                                    if (diffXAttackPosition == 0)
                                        attackX = ge.battlefieldArray[newMove.startI, newMove.startJ].posX;
                                    if (diffXAttackPosition > 0)
                                        attackX = (int)(ge.battlefieldArray[newMove.startI, newMove.startJ].posX + (attackFactor * diffXAttackPosition));
                                    if (diffXAttackPosition < 0)
                                        attackX = (int)(ge.battlefieldArray[newMove.startI, newMove.startJ].posX + (attackFactor * diffXAttackPosition));

                                    if (diffYAttackPosition == 0)
                                        attackY = ge.battlefieldArray[newMove.startI, newMove.startJ].posY;
                                    if (diffYAttackPosition > 0)
                                        attackY = (int)(ge.battlefieldArray[newMove.startI, newMove.startJ].posY + (attackFactor * diffYAttackPosition));
                                    if (diffYAttackPosition < 0)
                                        attackY = (int)(ge.battlefieldArray[newMove.startI, newMove.startJ].posY + (attackFactor * diffYAttackPosition));

                // The sprite is sent from its cell to the lunge point, not onto the target cell;
                // the board itself is not changed here.
                ge.player2ForMove.start = Camera.main.ScreenToWorldPoint(new Vector3(ge.battlefieldArray[newMove.startI, newMove.startJ].posX, ge.battlefieldArray[newMove.startI, newMove.startJ].posY, ge.zLie));
                
                ge.player2ForMove.stop = Camera.main.ScreenToWorldPoint(new Vector3(attackX, attackY, ge.zLie));
								
                lookForPlayer2Array = GameObject.FindGameObjectsWithTag(ge.battlefieldArray[newMove.startI, newMove.startJ].tag);
                positionPlayer2 = Camera.main.ScreenToWorldPoint(new Vector3(ge.battlefieldArray[newMove.startI, newMove.startJ].posX, ge.battlefieldArray[newMove.startI, newMove.startJ].posY, ge.zLie));
                for (int i = 0; i < lookForPlayer2Array.GetLength(0); i ++) {
                    // Unlike the move branch, this stops at the first matching sprite.
                    if (lookForPlayer2Array[i].transform.position.x == positionPlayer2.x)
                        if (lookForPlayer2Array[i].transform.position.y == positionPlayer2.y) {
                            ge.player2ForMove.@object = lookForPlayer2Array[i]; //wybor obiektu
                            break;
                        }
                }

                // Start and end cells and the lunge point are handed to ge for the fight.
                ge.variablesForFight.startI = newMove.startI;
                ge.variablesForFight.startJ = newMove.startJ;
                ge.variablesForFight.endI = newMove.stopI;
                ge.variablesForFight.endJ = newMove.stopJ;
                ge.variablesForFight.attackX = attackX;
                ge.variablesForFight.attackY = attackY;

                // The flags tell ge an attack is pending and start its Player2 sequence.
                ge.waitWithMoveChange = true;
                
                ge.player2Attacked = true;
                ge.startFlowPlayer2 = true;

            }

            // Clears the flag so the move block waits for the next delay, and clears
            // ge.newVariablesSet.
            readyForPlayer2Move = false;
            ge.newVariablesSet = false;


        }


    }

	/// <summary>
	/// Sets up what the rest of the class needs: ge, the ring label arrays and the distance grid.
	/// ge is assigned nowhere else in this class, so this must run before Start, SettingPcUnits or
	/// Update.
	/// </summary>
	public void Main(){
	
	ge = otherGameObject.GetComponent<GameEngine>();
	
    // Ring-1 labels are used in this order. For example, three ring-1 cells get 'M', '4' and 'M',
    // and the '5' is not placed.
    protectionLevel_1_Array[0] = "M";
    protectionLevel_1_Array[1] = "4";
    protectionLevel_1_Array[2] = "M";
    protectionLevel_1_Array[3] = "5";

    // Ring-2 labels in order; the '4' and the '6' are placed only when six or seven ring-2 cells
    // are on the board.
    protectionLevel_2_Array[0] = "1";
    protectionLevel_2_Array[1] = "2";
    protectionLevel_2_Array[2] = "2";
    protectionLevel_2_Array[3] = "3";
    protectionLevel_2_Array[4] = "3";
    protectionLevel_2_Array[5] = "4";
    protectionLevel_2_Array[6] = "6";


    // Four rows cover the computer's rows 0..3, the only rows the layout fills.
    distanceToObjectArray = new int[4, (int)ge.widthInColums];
	}//main

}
