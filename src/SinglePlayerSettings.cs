/*
 * Runs the single-player options screen. Awake measures the camera's world-space view, keeps a
 * strip at the bottom of the screen for ads (50/320 of the screen width), and sizes and places the
 * sprite-based back and save buttons. Start reads the saved choices from PlayerPrefs, marks the
 * matching GUI button styles as active, works out a pixel layout and places the GUIText labels.
 * OnGUI redraws the option buttons and writes each click straight to PlayerPrefs. Update handles
 * touches on the sprite buttons and the Escape key to change scene, and Start relies on the
 * screen-area values that Awake sets.
 */
using UnityEngine;

[System.Serializable]
public class SinglePlayerSettings : MonoBehaviour {

/// <summary>
/// Multiplies the button size: each button is 10% of the game-area height times this factor.
/// </summary>
private float scale = 1.15f;
/// <summary>
/// All four percentages are taken of Screen.height in Start, the horizontal ones included.
/// </summary>
private float verticalPercent1 = 1;
private float verticalPercent2 = 12;
private float horizontalPercent1 = 3;
private float horizontalPercent2 = 1;
/// <summary>
/// Pixel width kept for the label column to the left of the buttons, set in Start to 1.7 button
/// widths.
/// </summary>
private float theLongestText;
/// <summary>
/// Holds world units after Awake but pixels after Start overwrites it; the sprite layout uses the
/// world value and the GUI layout uses the pixel value.
/// </summary>
private float buttonWidth;
private float buttonHeight;



private Vector3 screenLeftBottom;
private Vector3 screenRightTop;
public GameObject playAsText;
public GameObject battleSizeText;
public GameObject difficultyText;
public GameObject battlefieldText;
private float verticalSpacing1;
private float verticalSpacing2;
private float horizontalSpacing1;
private float horizontalSpacing2;

public GUIStyle redPlayerStyle;
public GUIStyle bluePlayerStyle;
public GUIStyle battleSize_1_Style;
public GUIStyle battleSize_2_Style;
public GUIStyle battleSize_3_Style;
public GUIStyle difficulty_1_Style;
public GUIStyle difficulty_2_Style;
public GUIStyle difficulty_3_Style;

public GUIStyle playStyle;
public GUIStyle backStyle;

public Texture2D redPlayerNormal;
public Texture2D redPlayerActive;
public Texture2D bluePlayerNormal;
public Texture2D bluePlayerActive;
public Texture2D level_1_Normal;
public Texture2D level_1_Active;
public Texture2D level_2_Normal;
public Texture2D level_2_Active;
public Texture2D level_3_Normal;
public Texture2D level_3_Active;

public Texture2D empty;

private int menuWidth;
private int menuHeight;

private float screenHeightGlobal;
private float spriteHeightGlobal;

/// <summary>
/// The text start values are viewport fractions (0 to 1) for GUIText, while the button start values
/// are GUI pixels measured from the top-left.
/// </summary>
private float textStartX;
private float textStartY;
private float buttonStartX;
private float buttonStartY;

private GameObject[] battlefieldArray;
private int currentBattlefield;

private float screenWidthGlobal;
private float screenGameHeightGlobal;
private float adPartHeightPx;
private float screenGameHeightPx;

public GameObject audioSource;

public GameObject backButtonOFF;
public GameObject backButtonON;

public GameObject saveButtonOFF;
public GameObject saveButtonON; 

private float adPartHeightGlobal;

private Sprite sprite;
private float spriteScale;
private RaycastHit2D hit;

public GUIStyle singlePlayerStyle;



public void Awake () {
    // Every operand here is an int, so the division truncates before the float is stored: width
    // 700 gives 35000 / 320 = 109, not 109.375.
    adPartHeightPx = Screen.width * 50 / 320;
    
    
    screenLeftBottom = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
    screenRightTop  = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

    screenHeightGlobal = screenRightTop.y - screenLeftBottom.y;
    screenWidthGlobal = screenRightTop.x - screenLeftBottom.x;
    
    // adPartHeightPx is a float, so this ratio is a float: height 960 and a 100 px strip give 860
    // / 960 ≈ 0.896 of the world height.
    screenGameHeightGlobal = screenHeightGlobal * ((Screen.height - adPartHeightPx) / Screen.height);
    // Converts back to pixels, which equals Screen.height minus the ad strip (860 in the example
    // above).
    screenGameHeightPx = screenGameHeightGlobal / screenHeightGlobal * Screen.height;
    
    // World height of the ad strip, found with the same pixel-to-world ratio as the full screen.
    adPartHeightGlobal = adPartHeightPx * screenHeightGlobal / Screen.height;
    
    

        
    // Button size in pixels (860 px game height × 0.1 × 1.15 = 98.9 px), then scaled into world
    // units by the world-to-pixel width ratio.
    buttonWidth = screenGameHeightPx * 0.1f * scale;
    buttonWidth = (screenWidthGlobal * buttonWidth) / Screen.width;
    buttonHeight = buttonWidth;
    
    
    // The height of this one sprite sets the scale for all four button objects.
    sprite = saveButtonON.GetComponent<SpriteRenderer>().sprite;
 
    spriteHeightGlobal = sprite.bounds.max.y - sprite.bounds.min.y;
    
    // A factor that makes the sprite's world height equal buttonHeight; applying it to x as well
    // keeps the sprite's own aspect ratio.
    spriteScale = buttonHeight / spriteHeightGlobal;
    
    // Each pair of assignments sets x and then y, leaving the z scale unchanged.
    backButtonOFF.transform.localScale = new Vector3(spriteScale, backButtonOFF.transform.localScale.y, backButtonOFF.transform.localScale.z);
    backButtonOFF.transform.localScale = new Vector3(backButtonOFF.transform.localScale.x, spriteScale, backButtonOFF.transform.localScale.z);
    
    backButtonON.transform.localScale = new Vector3(spriteScale, backButtonON.transform.localScale.y, backButtonON.transform.localScale.z);
    backButtonON.transform.localScale = new Vector3(backButtonON.transform.localScale.x, spriteScale, backButtonON.transform.localScale.z);
    
    saveButtonOFF.transform.localScale = new Vector3(spriteScale, saveButtonOFF.transform.localScale.y, saveButtonOFF.transform.localScale.z);
    saveButtonOFF.transform.localScale = new Vector3(saveButtonOFF.transform.localScale.x, spriteScale, saveButtonOFF.transform.localScale.z);
    
    saveButtonON.transform.localScale = new Vector3(spriteScale, saveButtonON.transform.localScale.y, saveButtonON.transform.localScale.z);
    saveButtonON.transform.localScale = new Vector3(saveButtonON.transform.localScale.x, spriteScale, saveButtonON.transform.localScale.z);
    
    // Button centres sit 1.5 widths left and right of world x = 0, so they are 3 widths apart with
    // 2 widths of gap between them.
    backButtonOFF.transform.position = new Vector3(-1.5f * buttonWidth, backButtonOFF.transform.position.y, backButtonOFF.transform.position.z);
    backButtonON.transform.position = new Vector3(-1.5f * buttonWidth, backButtonON.transform.position.y, backButtonON.transform.position.z);
    
    saveButtonOFF.transform.position = new Vector3(1.5f * buttonWidth, saveButtonOFF.transform.position.y, saveButtonOFF.transform.position.z);
    saveButtonON.transform.position = new Vector3(1.5f * buttonWidth, saveButtonON.transform.position.y, saveButtonON.transform.position.z);
    
    // The centre y is 1.5 ad-strip heights above the point half the game-area height below world y
    // = 0.
    backButtonOFF.transform.position = new Vector3(backButtonOFF.transform.position.x, -screenGameHeightGlobal/2 + 1.5f * adPartHeightGlobal, backButtonOFF.transform.position.z);
    backButtonON.transform.position = new Vector3(backButtonON.transform.position.x, -screenGameHeightGlobal/2 + 1.5f * adPartHeightGlobal, backButtonON.transform.position.z);
    
    saveButtonOFF.transform.position = new Vector3(saveButtonOFF.transform.position.x, -screenGameHeightGlobal/2 + 1.5f * adPartHeightGlobal, saveButtonOFF.transform.position.z);
    saveButtonON.transform.position = new Vector3(saveButtonON.transform.position.x, -screenGameHeightGlobal/2 + 1.5f * adPartHeightGlobal, saveButtonON.transform.position.z);
    
    // The OFF sprites start visible; Update shows the ON sprite while a touch is held on a button.
    saveButtonOFF.renderer.enabled = true;
    saveButtonON.renderer.enabled = false;
    
    backButtonOFF.renderer.enabled = true;
    backButtonON.renderer.enabled = false;
}



public void Start() {
    // Music plays only when "music" is stored as 1; any other value, including the 0 that GetInt
    // returns for a missing key, turns it off.
    if(PlayerPrefs.GetInt("music") == 1) {
        audioSource.GetComponent<AudioSource>().enabled = true;
    }
    else {
        audioSource.GetComponent<AudioSource>().enabled = false;
    }



    // If the colour is stored as neither "red" nor "blue", both styles keep their inspector
    // backgrounds.
    if(PlayerPrefs.GetString("unitsColour") == "red") {
        redPlayerStyle.normal.background = redPlayerActive;
        bluePlayerStyle.normal.background = bluePlayerNormal;
    }
    if(PlayerPrefs.GetString("unitsColour") == "blue") {
        redPlayerStyle.normal.background = redPlayerNormal;
        bluePlayerStyle.normal.background = bluePlayerActive;
    }
    
    
    // Battle size is stored as 0 or 1 by the two battle-size buttons, while difficulty uses 1 to
    // 3.
    if(PlayerPrefs.GetInt("battleSize") == 0) {
        battleSize_1_Style.normal.background = level_1_Active;
        battleSize_2_Style.normal.background = level_2_Normal;
        battleSize_3_Style.normal.background = level_3_Normal;
    }
    if(PlayerPrefs.GetInt("battleSize") == 1) {
        battleSize_1_Style.normal.background = level_1_Normal;
        battleSize_2_Style.normal.background = level_2_Active;
        battleSize_3_Style.normal.background = level_3_Normal;
    }
    
    
    if(PlayerPrefs.GetInt("difficulty") == 1) {
            difficulty_1_Style.normal.background = level_1_Active;
            difficulty_2_Style.normal.background = level_2_Normal;
            difficulty_3_Style.normal.background = level_3_Normal;
    }
    if(PlayerPrefs.GetInt("difficulty") == 2) {
            difficulty_1_Style.normal.background = level_1_Normal;
            difficulty_2_Style.normal.background = level_2_Active;
            difficulty_3_Style.normal.background = level_3_Normal;
    }
    if(PlayerPrefs.GetInt("difficulty") == 3) {
            difficulty_1_Style.normal.background = level_1_Normal;
            difficulty_2_Style.normal.background = level_2_Normal;
            difficulty_3_Style.normal.background = level_3_Active;
    }

     
    
    // With a height of 960 these come to 9.6, 115.2, 28.8 and 9.6 pixels.
    verticalSpacing1 = verticalPercent1 / 100.0f * Screen.height;
    verticalSpacing2 = verticalPercent2 / 100.0f * Screen.height;
    horizontalSpacing1 = horizontalPercent1 / 100.0f * Screen.height;
    horizontalSpacing2 = horizontalPercent2 / 100.0f * Screen.height;
    
    // Recomputed in pixels for the GUI rects. This overwrites the world value, which Awake has
    // already used to lay out the sprites.
    buttonWidth = screenGameHeightPx * 0.1f * scale;
    buttonHeight = buttonWidth;
    
    theLongestText = 1.7f * buttonWidth;
    
    // Width is the label column, one gap, three button columns and two small gaps; height is four
    // button rows plus spacing. The int cast truncates.
    menuWidth = (int)(horizontalSpacing1 + 2 * horizontalSpacing2 + 3 * buttonWidth + theLongestText);
    menuHeight = (int)(4 * buttonHeight + 3 * verticalSpacing1 + verticalSpacing2);
    
    // (Screen.width - menuWidth) / 2 is integer division. The result is the viewport x of the
    // label column's right edge.
    textStartX = ((Screen.width - menuWidth) / 2 + theLongestText) / Screen.width;
    // Flipped with 1 - ..., because GUIText y counts up from the bottom while these pixel offsets
    // count down from the top. This aims at the first button row's centre, then subtracts a small
    // amount scaled by the world game height.
    textStartY = 1 - ((Screen.height - menuHeight) / 2 + 0.5f * buttonHeight) / Screen.height - screenGameHeightGlobal * 0.004f;
    
    buttonStartX = (Screen.width - menuWidth) / 2 + theLongestText + horizontalSpacing1;
    // GUI y from the top: the menu is centred within the game-area height and then pushed down by
    // 10% of that height.
    buttonStartY = (screenGameHeightPx - menuHeight) / 2 + screenGameHeightPx * 0.1f;

    // Must run after the pixel sizes and text start values above have been set.
    DisplayText();
}

public void OnGUI() {
    DisplayButtons();
}



/// <summary>
/// Lays buttons on a grid: column k starts at buttonStartX + k·(buttonWidth + horizontalSpacing2)
/// and row r at buttonStartY + r·(buttonHeight + verticalSpacing1); the rows are colour, battle
/// size and difficulty. A click plays the click sound when "sounds" is 1, gives the chosen style
/// its active texture and its siblings normal ones, and saves the choice at once.
/// </summary>
private void DisplayButtons() { 

    // The content string is empty, so the style background is the whole button image.
    if(GUI.Button(new Rect(buttonStartX, buttonStartY, buttonWidth, buttonHeight), "", redPlayerStyle)) {
        if(PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
        
        redPlayerStyle.normal.background = redPlayerActive;
        bluePlayerStyle.normal.background = bluePlayerNormal;
        
        PlayerPrefs.SetString("unitsColour", "red");
    }
    if(GUI.Button(new Rect(buttonStartX + buttonWidth + horizontalSpacing2, buttonStartY, buttonWidth, buttonHeight), "", bluePlayerStyle)) {
        if(PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
        
        redPlayerStyle.normal.background = redPlayerNormal;
        bluePlayerStyle.normal.background = bluePlayerActive;
        
        PlayerPrefs.SetString("unitsColour", "blue");
    }



    // Second row (battle size): the row is offset by one button height plus verticalSpacing1.
    if(GUI.Button(new Rect(buttonStartX, buttonStartY + buttonHeight + verticalSpacing1, buttonWidth, buttonHeight), "", battleSize_1_Style)) {
        if(PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
        
        battleSize_1_Style.normal.background = level_1_Active;
        battleSize_2_Style.normal.background = level_2_Normal;
        battleSize_3_Style.normal.background = level_3_Normal;
        
        PlayerPrefs.SetInt("battleSize", 0);
    }
    if(GUI.Button(new Rect(buttonStartX + buttonWidth + horizontalSpacing2, buttonStartY + buttonHeight + verticalSpacing1, buttonWidth, buttonHeight), "", battleSize_2_Style)) {
        if(PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
        
        battleSize_1_Style.normal.background = level_1_Normal;
        battleSize_2_Style.normal.background = level_2_Active;
        battleSize_3_Style.normal.background = level_3_Normal;
        
        PlayerPrefs.SetInt("battleSize", 1);
    }
    


    // Third row (difficulty): three columns, with the third offset by two widths and two gaps.
    if(GUI.Button(new Rect(buttonStartX, buttonStartY + 2 * buttonHeight + 2 * verticalSpacing1, buttonWidth, buttonHeight), "", difficulty_1_Style)) {
        if(PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
        
        difficulty_1_Style.normal.background = level_1_Active;
        difficulty_2_Style.normal.background = level_2_Normal;
        difficulty_3_Style.normal.background = level_3_Normal;
        
        PlayerPrefs.SetInt("difficulty", 1);
    }
    if(GUI.Button(new Rect(buttonStartX + buttonWidth + horizontalSpacing2, buttonStartY + 2 * buttonHeight + 2 * verticalSpacing1, buttonWidth, buttonHeight), "", difficulty_2_Style)) {
        if(PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
        
        difficulty_1_Style.normal.background = level_1_Normal;
        difficulty_2_Style.normal.background = level_2_Active;
        difficulty_3_Style.normal.background = level_3_Normal;
        
        PlayerPrefs.SetInt("difficulty", 2);
    }
    if(GUI.Button(new Rect(buttonStartX + 2 * buttonWidth + 2 * horizontalSpacing2, buttonStartY + 2 * buttonHeight + 2 * verticalSpacing1, buttonWidth, buttonHeight), "", difficulty_3_Style)) {
        if(PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
        
        difficulty_1_Style.normal.background = level_1_Normal;
        difficulty_2_Style.normal.background = level_2_Normal;
        difficulty_3_Style.normal.background = level_3_Active;
        
        PlayerPrefs.SetInt("difficulty", 3);
    }
}

/// <summary>
/// Font size is half the pixel button height, and each label moves down one row, (buttonWidth +
/// verticalSpacing1) / Screen.height, to line up with its button row.
/// </summary>
private void DisplayText() {
    playAsText.guiText.fontSize = (int)(buttonHeight * 0.5f);
    playAsText.guiText.transform.position = new Vector3(textStartX, playAsText.guiText.transform.position.y, playAsText.guiText.transform.position.z);
    playAsText.guiText.transform.position = new Vector3(playAsText.guiText.transform.position.x, textStartY, playAsText.guiText.transform.position.z);
        
    battleSizeText.guiText.fontSize = (int)(buttonHeight * 0.5f);
    battleSizeText.guiText.transform.position = new Vector3(textStartX, battleSizeText.guiText.transform.position.y, battleSizeText.guiText.transform.position.z);
    battleSizeText.guiText.transform.position = new Vector3(battleSizeText.guiText.transform.position.x, textStartY - (1 * buttonWidth + verticalSpacing1) / Screen.height, battleSizeText.guiText.transform.position.z);
        
    difficultyText.guiText.fontSize = (int)(buttonHeight * 0.5f);
    difficultyText.guiText.transform.position = new Vector3(textStartX, difficultyText.guiText.transform.position.y, difficultyText.guiText.transform.position.z);
    difficultyText.guiText.transform.position = new Vector3(difficultyText.guiText.transform.position.x, textStartY - (2 * buttonWidth + 2 * verticalSpacing1) / Screen.height, difficultyText.guiText.transform.position.z);
}

/// <summary>
/// Only the first touch is read. On Began the pressed button shows its ON sprite; on Ended both
/// buttons go back to OFF, and the scene changes only if the lift point is over that button's
/// collider.
/// </summary>
public void Update () {

            
    if(Input.touchCount > 0)
    {
        if(Input.GetTouch(0).phase == TouchPhase.Began)
        {
            Vector3 pos1 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 pos11 = new Vector2(pos1.x, pos1.y);
            // A zero direction makes this a point test at the touch position; if nothing is there,
            // hit.collider is null and matches neither button.
            hit = Physics2D.Raycast(pos11, new Vector2(0, 0));    
            
            if(hit.collider == backButtonOFF.collider2D) {
                if(PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
                
                backButtonOFF.renderer.enabled = false;
                backButtonON.renderer.enabled = true;
            }
            if(hit.collider == saveButtonOFF.collider2D) {
                if(PlayerPrefs.GetInt("sounds") == 1) GetComponent<ClickSounds>().ClickSound();
                
                saveButtonOFF.renderer.enabled = false;
                saveButtonON.renderer.enabled = true;
            }
        }
    }  
        
            

    if(Input.touchCount > 0)
    {
        // A press that starts on one button and is released elsewhere only restores the OFF
        // sprites.
        if(Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            Vector3 pos2 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 pos22 = new Vector2(pos2.x, pos2.y);
            hit = Physics2D.Raycast(pos22, new Vector2(0, 0));    
            
            if(hit.collider == backButtonOFF.collider2D) {
                backButtonOFF.renderer.enabled = true;
                backButtonON.renderer.enabled = false;
            
                Application.LoadLevel("MainMenu");
            }
            else if(hit.collider != backButtonOFF.collider2D) {
                backButtonOFF.renderer.enabled = true;
                backButtonON.renderer.enabled = false;
            }
            if(hit.collider == saveButtonOFF.collider2D) {
                saveButtonOFF.renderer.enabled = true;
                saveButtonON.renderer.enabled = false;
                
                // The choices are already in PlayerPrefs from the option buttons, so loading the
                // game scene is all that is left to do.
                Application.LoadLevel("SinglePlayer");
            }
            else if(hit.collider != saveButtonOFF.collider2D) {
                saveButtonOFF.renderer.enabled = true;
                saveButtonON.renderer.enabled = false;
            }
        }
    }
            
            
            
            
            
            
    // On Android Unity reports the back key as Escape, so that key also returns to the main menu.
    if(Input.GetKeyDown(KeyCode.Escape)) {
            Application.LoadLevel("MainMenu");
            }
}

public void Main () {
	battlefieldArray = new GameObject[2];
}
}
