/*
 * Drives the board's visual feedback from state held in a GameEngine, which Main fetches from
 * anotherObject. Each frame Update first restores the previous cell's move or attack highlight
 * once the selected cell in ge.glossyObject changes. It then consumes a raised
 * ge.glossyObject.glossy flag, records the new cell and spawns a will-move or will-attack marker
 * in the colour stored under the PlayerPrefs key unitsColour. When ge.variablesForFight.endFight
 * is raised, it reads the loser string, clears highlights and spawns tag-specific "Hide" prefabs.
 * In some cases it also destroys the lowest shadow object or adds lightning, then clears endFight
 * and sets ge.waitSomeTime2.
 */
using UnityEngine;

[System.Serializable]
public class Animations : MonoBehaviour {
    
    /// <summary>
    /// Scene object carrying the GameEngine component; it is read only once, in Main, to fill ge.
    /// </summary>
    public GameObject anotherObject;
    /// <summary>
    /// Shared game state: the glossy selection, battlefield cells, fight results and highlight
    /// helpers. It is null until Main runs, and both Update and CreateUnit read it.
    /// </summary>
    private GameEngine ge;    
    /// <summary>
    /// Most recent object made by MakeAnimation or CreateUnit; each call overwrites it, so it only
    /// ever refers to the newest object and is used just to finish setting that object up.
    /// </summary>
    private GameObject clone;
    
    /// <summary>
    /// Marker prefabs instantiated at a newly selected cell with tag AreaWillMove; the one used
    /// depends on the unitsColour preference.
    /// </summary>
    public GameObject redWillMove;
    public GameObject blueWillMove;
    
    /// <summary>
    /// Marker prefabs instantiated at a newly selected cell with tag AreaWillAttack, again chosen
    /// by unitsColour.
    /// </summary>
    public GameObject redWillAttack;
    public GameObject blueWillAttack;
    
    /// <summary>
    /// Hide prefabs for red units, one per unit tag "1" to "6" plus "M"; Update picks one by
    /// ge.variablesForFight.tag. A red prefab is used for the player's own losses when unitsColour
    /// is red and for the other side's losses when it is blue.
    /// </summary>
    public GameObject red_1_hide;
    public GameObject red_2_hide;
    public GameObject red_3_hide;
    public GameObject red_4_hide;
    public GameObject red_5_hide;
    public GameObject red_6_hide;
    public GameObject red_M_hide;
    
    /// <summary>
    /// Blue counterparts of the red hide prefabs, chosen the same way with the colours swapped.
    /// </summary>
    public GameObject blue_1_hide;
    public GameObject blue_2_hide;
    public GameObject blue_3_hide;
    public GameObject blue_4_hide;
    public GameObject blue_5_hide;
    public GameObject blue_6_hide;
    public GameObject blue_M_hide;
    
    /// <summary>
    /// Effect prefabs spawned at the defender's cell, tagged "lightning" so MakeAnimation gives
    /// them a random turn, only in the two-loser fight results and only when isMine is set.
    /// </summary>
    public GameObject lightningRed;
    public GameObject lightningBlue;

    private bool animationStarted = false;
    /// <summary>
    /// 99999 marks that no will-move or will-attack marker has been placed yet; only posX is
    /// compared with it, and the first Update block stays off until the selection block copies a
    /// real position in.
    /// </summary>
    private int posX = 99999;
    private int posY = 99999;
   
    //indexes in the battlefield array
    private int indexI;
    /// <summary>
    /// indexI and indexJ come from glossyObject.endI/endJ at selection time and are read one
    /// selection later, to check the old cell's state before restoring its highlight.
    /// </summary>
    private int indexJ;
    
    /// <summary>
    /// Copied from glossyObject.canAttack together with the position, so it describes the stored
    /// cell, not the currently selected one.
    /// </summary>
    private bool canAttack; //true if the object can attack        
    
    /// <summary>
    /// Holds the last world point computed in MakeAnimation; only its x and y are used.
    /// </summary>
    private Vector3 curPosition;
    private Vector3 lastPosition;
    /// <summary>
    /// Every object carrying the searched tag, refilled on each LookForDestroyedUnitPlace call.
    /// </summary>
    private GameObject[] toDestroy; 
    private int count;
    /// <summary>
    /// Parent for units made by CreateUnit; it must be assigned before CreateUnit is called, since
    /// its transform is read there.
    /// </summary>
    public GameObject upperUnitsPlace;
    private GameObject obj;
    /// <summary>
    /// Candidate with the lowest y so far. It is not cleared between calls, so a search that finds
    /// nothing below the start value leaves the previous call's object here.
    /// </summary>
    private GameObject theLatestObject;
    /// <summary>
    /// Lowest y seen so far; reset to 10000 at the start of each search, so objects at a y of 10000
    /// or above are never chosen.
    /// </summary>
    private float theLatest;
          
    /// <summary>
    /// Spawns prefab at a screen position. screenX/screenY are pixels, and z is used twice: as the
    /// depth for ScreenToWorldPoint and directly as the new object's z, so the clone's depth equals
    /// z whatever the conversion returned. Example: MakeAnimation(100, 200, -2, prefab,
    /// "AreaWillMove") puts the clone at the world x,y under pixel (100, 200), with z = -2 and tag
    /// AreaWillMove.
    /// </summary>
    public virtual void MakeAnimation (int screenX, int screenY, float z, GameObject prefab, string tag) {
        // The conversion goes through Camera.main, so a camera tagged MainCamera has to exist in
        // the scene.
        curPosition = Camera.main.ScreenToWorldPoint(new Vector3(screenX, screenY, z));
        clone = (GameObject)Instantiate(prefab, new Vector3(curPosition.x, curPosition.y, z), Quaternion.identity);
        // The same tag strings are later passed to ge.ClearGlossy in Update, for example
        // AreaWillMove and AreaWillAttack for the selection markers.
        clone.transform.tag = tag;
        
        // Only objects tagged lightning get a turn; every other tag keeps the identity rotation
        // given at Instantiate.
        if (tag == "lightning") {
            Quaternion rotation = clone.transform.rotation;
            // The z component of a random quaternion, a value between -1 and 1, replaces the z
            // component of the clone's rotation quaternion, with x, y and w kept, so each
            // lightning spawn ends up turned differently.
            rotation.z = Random.rotation.z;
            clone.transform.rotation = rotation;
        }
     }
      
    /// <summary>
    /// Builds a sprite object from code rather than from a prefab. It is named and tagged tagName,
    /// shows spriteName, is placed at the world point under screen pixel (x, y) with depth z, is
    /// scaled to ge.unitScale on x and y and is put under upperUnitsPlace. It needs ge set by Main,
    /// and tagName must be a tag defined in the project for the tag assignment to succeed.
    /// </summary>
    public virtual void CreateUnit (string tagName, Sprite spriteName, int x, int y, float z) {
        clone = new GameObject(tagName);
        // The component is added by type name and then fetched again with GetComponent to set the
        // sprite.
        clone.AddComponent("SpriteRenderer");
        clone.GetComponent<SpriteRenderer>().sprite = spriteName; 
        clone.tag = tagName;
        // Unlike MakeAnimation, the converted point is used whole, so the object's z is whatever
        // ScreenToWorldPoint returns for depth z.
        clone.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(x, y, z));
                     
        // Only x and y are scaled, and z keeps the new object's default of 1. Example: a unitScale
        // of 0.8 gives a local scale of (0.8, 0.8, 1).
        Vector3 scale = clone.transform.localScale;
        scale.x = ge.unitScale; 
        scale.y = ge.unitScale;                              
        clone.transform.localScale = scale;
        
        // Parenting comes last; assigning transform.parent keeps the world position set above.
        clone.transform.parent = upperUnitsPlace.transform;                   

     }

     /// <summary>
     /// Destroys the object with the given tag that sits lowest on the y axis. An object is skipped
     /// unless its y is strictly below the best so far, so on a tie the first one in
     /// FindGameObjectsWithTag order wins. Example: tagged objects at y = 3, -1 and -1 give
     /// theLatest 3, then -1 from the second object, and the third is skipped, so the second is
     /// destroyed.
     /// </summary>
     public virtual void LookForDestroyedUnitPlace (string tag) {
        theLatest = 10000;
        // FindGameObjectsWithTag returns only active objects and an empty array when none match,
        // and it throws if the tag is not defined in the project.
        toDestroy = GameObject.FindGameObjectsWithTag(tag);
        for (int i = 0; i < toDestroy.GetLength(0); i++) {
            obj = toDestroy[i];
            if (obj.transform.position.y >= theLatest) continue;
            theLatestObject = obj;
            theLatest = obj.transform.position.y;
        } 
        // Destroy takes effect at the end of the frame, so the object still shows up in lookups
        // made later in the same Update.
        Destroy(theLatestObject);
     }

    
    /// <summary>
    /// Runs three checks each frame, and their order matters. The restore block reads posX, posY,
    /// indexI, indexJ and canAttack before the selection block overwrites them with the new cell.
    /// The fight block runs last and does not depend on either.
    /// </summary>
    public virtual void Update () {
    	// Runs only after a first marker has been placed and while the selected cell differs from
    	// the stored one. It fires on every frame that the difference lasts, not just once, until
    	// the selection block below stores the new position.
    	if (posX != 99999)
            if (posX != ge.glossyObject.posX || posY != ge.glossyObject.posY) {
                // Removes the will-move and will-attack markers, which MakeAnimation spawned with
                // exactly these tags.
                ge.ClearGlossy("AreaWillMove");
                ge.ClearGlossy("AreaWillAttack");
                // This class sets newVariablesSet in the selection block below, so the restore is
                // skipped until at least one selection has been stored.
                if (ge.newVariablesSet == true) { 
                    // unitsColour is read from PlayerPrefs on each check; its value picks between
                    // the engine's red and blue highlight sprites.
                    if (PlayerPrefs.GetString("unitsColour") == "red") {
                        // Restores the move highlight on the previously selected cell only if that
                        // cell is still Empty, so a cell that has since been taken is not
                        // highlighted again.
                        if (!canAttack && ge.battlefieldArray[indexI, indexJ].state == "Empty")
                            ge.MakeGlossy(indexI, indexJ, false, false, ge.redCanMove, "AreaCanMove");
                        // For an attack selection, the attack highlight comes back only if the old
                        // cell still holds state Player2.
                        if (canAttack == true && ge.battlefieldArray[indexI, indexJ].state == "Player2")
                            ge.MakeGlossy(indexI, indexJ, false, false, ge.redCanAttack, "AreaCanAttack"); 
                     }
                     // Same restore using the blue highlight sprites; a unitsColour value other
                     // than red or blue matches neither branch and restores nothing.
                     if (PlayerPrefs.GetString("unitsColour") == "blue") {
                        if (!canAttack && ge.battlefieldArray[indexI, indexJ].state == "Empty")
                            ge.MakeGlossy(indexI, indexJ, false, false, ge.blueCanMove, "AreaCanMove");
                        if (canAttack == true && ge.battlefieldArray[indexI, indexJ].state == "Player2")
                            ge.MakeGlossy(indexI, indexJ, false, false, ge.blueCanAttack, "AreaCanAttack"); 
                     }
                }                
                // The highlight under the new selection is then cleared, can-move or can-attack
                // depending on the new glossyObject.canAttack. The restore above puts it back on
                // the next change of selection.
                if (!ge.glossyObject.canAttack)
                    ge.ClearGlossyFromPosition("AreaCanMove", ge.glossyObject.posX, ge.glossyObject.posY); 
                if (ge.glossyObject.canAttack == true)
                    ge.ClearGlossyFromPosition("AreaCanAttack", ge.glossyObject.posX, ge.glossyObject.posY); 
            }
        // Consumes a new selection. glossy is reset here, so each selection is handled once. A
        // raised flag for the cell that is already stored fails the position check and is left
        // raised and ignored.
        if (ge.glossyObject.glossy == true)
            if (posX != ge.glossyObject.posX || posY != ge.glossyObject.posY) {
                // Reset before anything else, so a flag raised again in a later frame is seen as a
                // new selection.
                ge.glossyObject.glossy = false;
                
                // The new cell's data is copied into fields so that the restore block can use it
                // after the next change of selection.
                canAttack = ge.glossyObject.canAttack;
                
                posX = ge.glossyObject.posX; //position to create surround animation
                posY = ge.glossyObject.posY;
                indexI = ge.glossyObject.endI; //indexes of the object in the battlefield array
                indexJ = ge.glossyObject.endJ;     
                
                // Turns on the restore block; nothing in this class sets it back to false.
                ge.newVariablesSet = true;   
                
                // Spawns the marker at depth -2 in the player's colour: AreaWillMove when the cell
                // can only be moved to, AreaWillAttack when it can be attacked. Example: a red
                // player with canAttack false and the cell at pixel (300, 420) gets redWillMove at
                // (300, 420) with z -2.
                if (PlayerPrefs.GetString("unitsColour") == "red") {
                     //move animation
                     if (!ge.glossyObject.canAttack)
                         MakeAnimation(posX, posY, -2, redWillMove, "AreaWillMove");
                     //attack animation           
                     if (ge.glossyObject.canAttack == true)
                         MakeAnimation(posX, posY, -2, redWillAttack, "AreaWillAttack");
                  }
                  // Blue variant of the same choice, using blueWillMove or blueWillAttack.
                  if (PlayerPrefs.GetString("unitsColour") == "blue") {
                     //move animation
                     if (!ge.glossyObject.canAttack)
                         MakeAnimation(posX, posY, -2, blueWillMove, "AreaWillMove");
                     //attack animation           
                     if (ge.glossyObject.canAttack == true)
                         MakeAnimation(posX, posY, -2, blueWillAttack, "AreaWillAttack");
                  }
              }
        
        // Handles one finished fight. The chain of looser checks picks which units disappear, and
        // endFight is cleared at the end so the block runs once per result. Loser strings are
        // compared exactly; a value matching none of them still clears endFight and sets
        // waitSomeTime2, with no animation.
        if (ge.variablesForFight.endFight == true) {
            //Attacker > defender
            if (ge.variablesForFight.looser == "Player2defender") {
                // Player2defender: the defending unit at the end cell is lost. Its highlight is
                // cleared using that cell's tag and screen position. A hide prefab of the other
                // colour (blue for a red player) is spawned there at depth -0.5, and the lowest
                // Shadow object for the same unit tag is destroyed. Only tags 1 to 6 are matched
                // here.
                ge.ClearGlossyFromPosition(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].tag, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY); 
                // unitsColour decides the hide colour; for example, tag 1 with a red player gives
                // blue_1_hide and removes one Shadow1 object.
                if (PlayerPrefs.GetString("unitsColour") == "red") {                  
                    if (ge.variablesForFight.tag == "1") {
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_1_hide, "Hide");
                        // Shadow objects are matched by tag alone, so the lowest one with that tag
                        // anywhere in the scene is removed, not one tied to the fight's cell.
                        LookForDestroyedUnitPlace("Shadow1"); 
                    } 
                    if (ge.variablesForFight.tag == "2") {
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_2_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow2");                  
                    }
                    if (ge.variablesForFight.tag == "3") {
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_3_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow3");                  
                     }
                    if (ge.variablesForFight.tag == "4") {
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_4_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow4");                  
                    }
                    if (ge.variablesForFight.tag == "5") {
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_5_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow5");                  
                    }
                    if (ge.variablesForFight.tag == "6") {
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_6_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow6");                  
                    }    
                }
                // Blue player: the defender's hide prefab is red, with the same pairing of unit
                // tag and shadow tag.
                if (PlayerPrefs.GetString("unitsColour") == "blue") {                  
                    if (ge.variablesForFight.tag == "1") {
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_1_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow1"); 
                    } 
                    if (ge.variablesForFight.tag == "2") {
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_2_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow2");                  
                    }
                    if (ge.variablesForFight.tag == "3") {
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_3_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow3");                  
                     }
                    if (ge.variablesForFight.tag == "4") {
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_4_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow4");                  
                    }
                    if (ge.variablesForFight.tag == "5") {
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_5_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow5");                  
                    }
                    if (ge.variablesForFight.tag == "6") {
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_6_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow6");                  
                    }    
                }
            }            
            //Attacker < defender
            if (ge.variablesForFight.looser == "Player1attacker") {  
                // Player1attacker: the attacker is lost. Its highlight is cleared with the start
                // cell's tag but at attackX/attackY rather than the cell position. The int cast
                // truncates the float coordinates, for example 412.8 becomes 412.
                ge.ClearGlossyFromPosition(ge.battlefieldArray[ge.variablesForFight.startI, ge.variablesForFight.startJ].tag, (int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY); 
                // The hide is in the player's own colour at depth -3.5, and no Shadow object is
                // removed in this case.
                if (PlayerPrefs.GetString("unitsColour") == "red") {                  
                    // Only tags 1 to 6 are matched; each selects the own-colour hide prefab with
                    // the same number.
                    if (ge.variablesForFight.tag == "1")            
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, red_1_hide, "Hide");
                    if (ge.variablesForFight.tag == "2")     
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, red_2_hide, "Hide");                             
                    if (ge.variablesForFight.tag == "3")                    
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, red_3_hide, "Hide");                  
                    if (ge.variablesForFight.tag == "4")                    
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, red_4_hide, "Hide");                  
                    if (ge.variablesForFight.tag == "5")                    
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, red_5_hide, "Hide");                  
                    if (ge.variablesForFight.tag == "6")                    
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, red_6_hide, "Hide");                                                                       
               }
                // Blue player: the own-colour prefab is the blue one for the same tag.
                if (PlayerPrefs.GetString("unitsColour") == "blue") {                  
                    if (ge.variablesForFight.tag == "1")            
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, blue_1_hide, "Hide");
                    if (ge.variablesForFight.tag == "2")     
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, blue_2_hide, "Hide");                             
                    if (ge.variablesForFight.tag == "3")                    
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, blue_3_hide, "Hide");                  
                    if (ge.variablesForFight.tag == "4")                    
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, blue_4_hide, "Hide");                  
                    if (ge.variablesForFight.tag == "5")                    
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, blue_5_hide, "Hide");                  
                    if (ge.variablesForFight.tag == "6")                    
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, blue_6_hide, "Hide");                                                                       
               }
            }    
             //Attacker = defender  
            if (ge.variablesForFight.looser == "Player1defender") {  
                // Player1defender: the player's own defender at the end cell is lost. Its
                // highlight is cleared at that cell, the hide is in the player's own colour at
                // depth -0.5, and no Shadow object is removed.
                ge.ClearGlossyFromPosition(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].tag, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY); 
                if (PlayerPrefs.GetString("unitsColour") == "red") {                  
                    if (ge.variablesForFight.tag == "1")            
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_1_hide, "Hide");
                    if (ge.variablesForFight.tag == "2")     
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_2_hide, "Hide");                             
                    if (ge.variablesForFight.tag == "3")                    
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_3_hide, "Hide");                  
                    if (ge.variablesForFight.tag == "4")                    
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_4_hide, "Hide");                  
                    if (ge.variablesForFight.tag == "5")                    
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_5_hide, "Hide");                  
                    if (ge.variablesForFight.tag == "6")                    
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_6_hide, "Hide");                                                                       
                    // M is matched in this case, so an own M unit lost while defending gets
                    // red_M_hide.
                    if (ge.variablesForFight.tag == "M")                    
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");                                                                       
                }
                if (PlayerPrefs.GetString("unitsColour") == "blue") {                  
                    if (ge.variablesForFight.tag == "1")            
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_1_hide, "Hide");
                    if (ge.variablesForFight.tag == "2")     
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_2_hide, "Hide");                             
                    if (ge.variablesForFight.tag == "3")                    
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_3_hide, "Hide");                  
                    if (ge.variablesForFight.tag == "4")                    
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_4_hide, "Hide");                  
                    if (ge.variablesForFight.tag == "5")                    
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_5_hide, "Hide");                  
                    if (ge.variablesForFight.tag == "6")                    
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_6_hide, "Hide");                                                                       
                    if (ge.variablesForFight.tag == "M")                    
                        MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");                                                                       
               }
            } 
            //Attacker2 > attacker1
            if (ge.variablesForFight.looser == "Player2attacker") {     
                // Player2attacker: the other side's attacker is lost at attackX/attackY. Its
                // highlight is cleared there with the start cell's tag, the other colour's hide is
                // spawned at depth -3.5, and the lowest matching Shadow object is destroyed.
                ge.ClearGlossyFromPosition(ge.battlefieldArray[ge.variablesForFight.startI, ge.variablesForFight.startJ].tag, (int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY);      
                if (PlayerPrefs.GetString("unitsColour") == "red") {        
                    if (ge.variablesForFight.tag == "1") {
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, blue_1_hide, "Hide");
                        // Same shadow lookup as for a lost defender: the unit tag picks Shadow1 to
                        // Shadow6.
                        LookForDestroyedUnitPlace("Shadow1"); 
                    } 
                    if (ge.variablesForFight.tag == "2") {
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, blue_2_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow2");                  
                    }
                    if (ge.variablesForFight.tag == "3") {
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, blue_3_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow3");                  
                     }
                    if (ge.variablesForFight.tag == "4") {
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, blue_4_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow4");                  
                    }
                    if (ge.variablesForFight.tag == "5") {
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, blue_5_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow5");                  
                    }
                    if (ge.variablesForFight.tag == "6") {
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, blue_6_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow6");                  
                    }    
                }
                // Blue player: the lost attacker's hide prefab is red.
                if (PlayerPrefs.GetString("unitsColour") == "blue") {                  
                    if (ge.variablesForFight.tag == "1") {
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, red_1_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow1"); 
                    } 
                    if (ge.variablesForFight.tag == "2") {
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, red_2_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow2");                  
                    }
                    if (ge.variablesForFight.tag == "3") {
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, red_3_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow3");                  
                     }
                    if (ge.variablesForFight.tag == "4") {
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, red_4_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow4");                  
                    }
                    if (ge.variablesForFight.tag == "5") {
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, red_5_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow5");                  
                    }
                    if (ge.variablesForFight.tag == "6") {
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -3.5f, red_6_hide, "Hide");
                        LookForDestroyedUnitPlace("Shadow6");                  
                    }    
                }
            }                
             //Attacker1 and attacker2 > defender
            if (ge.variablesForFight.looser == "Player1Player2") {   
                // Player1Player2: both units are lost, so both highlights are cleared, the
                // defender's at the end cell here.
                ge.ClearGlossyFromPosition(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].tag, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY); 
                // The attacker's highlight is cleared at attackX/attackY with the start cell's
                // tag, the same way as in the single-attacker cases.
                ge.ClearGlossyFromPosition(ge.battlefieldArray[ge.variablesForFight.startI, ge.variablesForFight.startJ].tag, (int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY);       
                // Red player: the defender at the end cell gets a blue hide at depth -0.5, and the
                // attacker at the attack point gets a red hide at depth -1.5. The attacker's
                // prefab follows the tag, while the defender's switches to blue_M_hide with
                // ShadowM when isMine is set. Example: tag 3 with isMine true spawns blue_M_hide,
                // destroys one ShadowM object, then spawns red_3_hide.
                if (PlayerPrefs.GetString("unitsColour") == "red") {        
                    if (ge.variablesForFight.tag == "1") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");
                            LookForDestroyedUnitPlace("ShadowM"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_1_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow1");                            
                        }
                        // The attacker's own-colour hide goes at depth -1.5, between the
                        // defender's -0.5 and the lightning's -5.
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, red_1_hide, "Hide");                        
                    }
                    if (ge.variablesForFight.tag == "2") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");
                            LookForDestroyedUnitPlace("ShadowM"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_2_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow2");                   
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, red_2_hide, "Hide");
                    }
                    if (ge.variablesForFight.tag == "3") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");
                            LookForDestroyedUnitPlace("ShadowM"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_3_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow3");                    
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, red_3_hide, "Hide");
                     }
                    if (ge.variablesForFight.tag == "4") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");
                            LookForDestroyedUnitPlace("ShadowM"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_4_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow4");  
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, red_4_hide, "Hide");
                    }
                    if (ge.variablesForFight.tag == "5") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");
                            LookForDestroyedUnitPlace("ShadowM"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_5_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow5");      
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, red_5_hide, "Hide");
                    }
                    if (ge.variablesForFight.tag == "6") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");
                            LookForDestroyedUnitPlace("ShadowM"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_6_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow6");                  
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, red_6_hide, "Hide");
                    }    
                }
                // Blue player: the colours swap. The end cell gets red hides, red_M_hide with
                // ShadowM when isMine is set, and the attack point gets blue hides.
                if (PlayerPrefs.GetString("unitsColour") == "blue") {                  
                    if (ge.variablesForFight.tag == "1") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");
                            LookForDestroyedUnitPlace("ShadowM"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_1_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow1");                            
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, blue_1_hide, "Hide");        
                    } 
                    if (ge.variablesForFight.tag == "2") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");
                            LookForDestroyedUnitPlace("ShadowM"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_2_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow2");                   
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, blue_2_hide, "Hide");
                    }
                    if (ge.variablesForFight.tag == "3") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");
                            LookForDestroyedUnitPlace("ShadowM"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_3_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow3");                    
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, blue_3_hide, "Hide");
                     }
                    if (ge.variablesForFight.tag == "4") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");
                            LookForDestroyedUnitPlace("ShadowM"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_4_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow4");  
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, blue_4_hide, "Hide");
                    }
                    if (ge.variablesForFight.tag == "5") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");
                            LookForDestroyedUnitPlace("ShadowM"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_5_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow5");      
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, blue_5_hide, "Hide");
                    }
                    if (ge.variablesForFight.tag == "6") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");
                            LookForDestroyedUnitPlace("ShadowM"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_6_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow6");                  
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, blue_6_hide, "Hide");
                    }    
                }
                // Lightning is added at the end cell at depth -5 only when isMine is set. In this
                // branch looser is always Player1Player2, so a red player gets lightningBlue and a
                // blue player gets lightningRed.
                if (ge.variablesForFight.isMine == true) {  
                    if (PlayerPrefs.GetString("unitsColour") == "red")
                        if (ge.variablesForFight.looser == "Player1Player2")
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -5.0f, lightningBlue, "lightning");
                        else
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -5.0f, lightningRed, "lightning");   
                    if (PlayerPrefs.GetString("unitsColour") == "blue")
                        if (ge.variablesForFight.looser == "Player1Player2")
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -5.0f, lightningRed, "lightning");
                        else
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -5.0f, lightningBlue, "lightning");                      
                    // Clearing isMine here keeps the next fight from picking it up.
                    ge.variablesForFight.isMine = false;  
                }                             
            } 
            //Attacker2 and defender > attacker1
            if (ge.variablesForFight.looser == "Player2Player1") {
                // Player2Player1: both units are lost, with colours reversed from Player1Player2.
                // The end cell gets the player's own colour and the attack point gets the other
                // colour, and both highlights are cleared as before.
                ge.ClearGlossyFromPosition(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].tag, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY); 
                ge.ClearGlossyFromPosition(ge.battlefieldArray[ge.variablesForFight.startI, ge.variablesForFight.startJ].tag, (int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY);       
                if (PlayerPrefs.GetString("unitsColour") == "red") {        
                    if (ge.variablesForFight.tag == "1") {
                        if (ge.variablesForFight.isMine == true) {
                            // With isMine set, the prefab switches to red_M_hide, while the
                            // destroyed shadow is still chosen by the numeric tag, Shadow1 here.
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow1"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_1_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow1");                            
                        }
                        // The attacker at the attack point gets the other colour's hide at depth
                        // -1.5.
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, blue_1_hide, "Hide");        
                    } 
                    if (ge.variablesForFight.tag == "2") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow2"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_2_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow2");                   
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, blue_2_hide, "Hide");
                    }
                    if (ge.variablesForFight.tag == "3") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow3"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_3_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow3");                    
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, blue_3_hide, "Hide");
                     }
                    if (ge.variablesForFight.tag == "4") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow4"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_4_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow4");  
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, blue_4_hide, "Hide");
                    }
                    if (ge.variablesForFight.tag == "5") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow5"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_5_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow5");      
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, blue_5_hide, "Hide");
                    }
                    if (ge.variablesForFight.tag == "6") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_M_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow6"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, red_6_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow6");                  
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, blue_6_hide, "Hide");
                    }    
                }
                // Blue player: blue hides go at the end cell, blue_M_hide when isMine is set, and
                // red hides go at the attack point.
                if (PlayerPrefs.GetString("unitsColour") == "blue") {                  
                    if (ge.variablesForFight.tag == "1") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow1"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_1_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow1");                            
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, red_1_hide, "Hide");        
                    } 
                    if (ge.variablesForFight.tag == "2") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow2"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_2_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow2");                   
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, red_2_hide, "Hide");
                    }
                    if (ge.variablesForFight.tag == "3") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow3"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_3_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow3");                    
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, red_3_hide, "Hide");
                     }
                    if (ge.variablesForFight.tag == "4") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow4"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_4_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow4");  
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, red_4_hide, "Hide");
                    }
                    if (ge.variablesForFight.tag == "5") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow5"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_5_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow5");      
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, red_5_hide, "Hide");
                    }
                    if (ge.variablesForFight.tag == "6") {
                        if (ge.variablesForFight.isMine == true) {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_M_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow6"); 
                        } else {
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -0.5f, blue_6_hide, "Hide");
                            LookForDestroyedUnitPlace("Shadow6");                  
                        }
                        MakeAnimation((int)ge.variablesForFight.attackX, (int)ge.variablesForFight.attackY, -1.5f, red_6_hide, "Hide");
                    }    
                }
                // Same lightning step as above. Here looser is Player2Player1, so the inner check
                // fails and each player gets lightning in its own colour.
                if (ge.variablesForFight.isMine == true) {  
                    if (PlayerPrefs.GetString("unitsColour") == "red")
                        if (ge.variablesForFight.looser == "Player1Player2")
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -5.0f, lightningBlue, "lightning");
                        else
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -5.0f, lightningRed, "lightning");   
                    if (PlayerPrefs.GetString("unitsColour") == "blue")
                        if (ge.variablesForFight.looser == "Player1Player2")
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -5.0f, lightningRed, "lightning");
                        else
                            MakeAnimation(ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posX, ge.battlefieldArray[ge.variablesForFight.endI, ge.variablesForFight.endJ].posY, -5.0f, lightningBlue, "lightning");                      
                    // Reset so that the flag applies to this fight only.
                    ge.variablesForFight.isMine = false;  
                }                
            }                           
            // Clearing endFight makes this block run once per result; the flag has to be raised
            // again for the next fight.
            ge.variablesForFight.endFight = false;
            // Raised after every handled result, whatever the looser value was.
            ge.waitSomeTime2 = true;
        }     
    }  
    
     /// <summary>
     /// Fills ge from anotherObject's GameEngine component. Nothing in this class calls it, yet
     /// Update and CreateUnit both read ge, so it has to run before either. anotherObject must be
     /// assigned and carry a GameEngine, otherwise ge ends up null.
     /// </summary>
     public virtual void Main () {
    	ge = (GameEngine)anotherObject.GetComponent(typeof(GameEngine));
     }
}
