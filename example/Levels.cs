// The levels the editor's scenes would hold, built in code with blank placeholder art.
using System.Reflection;
using UnityEngine;

public static class Levels
{
    // Builds the named level's objects, scripts and links.
    public static void Build(string level)
    {
        // Every level starts with this camera and a Music object. An orthographic size of 5 shows
        // 10 world units from top to bottom. Sprites lie at larger z than the camera, and a lower
        // z puts a sprite nearer to it. The MainCamera tag is what lets Camera.main, used by
        // Program.Show, find this camera.
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographicSize = 5;
        camera.transform.position = new Vector3(0, 0, -10);
        GameObject music = new GameObject("Music");
        // The scripts built below take this object, not the AudioSource itself, as their
        // audioSource.
        music.AddComponent<AudioSource>();

        // The checks are separate ifs, but the names differ, so at most one builder runs. An
        // unmatched name leaves only the camera and Music.
        if (level == "StartScreen") new GameObject("StartScreen").AddComponent<StartScreen>();
        if (level == "MainMenu") MainMenu(music);
        if (level == "SinglePlayerSettings") SinglePlayerSettings(music);
        if (level == "Rules") Rules(music);
        if (level == "Options") Options(music);
        if (level == "SinglePlayer") SinglePlayer(music);
    }

    static void MainMenu(GameObject music)
    {
        // The fade script sits on the Music object itself and is pointed back at that same object.
        AudioBeginning fade = music.AddComponent<AudioBeginning>();
        fade.audioSource = music;
        fade.endTime = 30;

        MainMenu menu = Script<MainMenu>("MainMenu");
        menu.audioSource = music;
        // Pairs makes facebookButtonOFF/ON and wwwButtonOFF/ON, each 1 by 1, at the origin and z
        // -6. MainMenu must have public fields with exactly those names.
        Pairs(menu, 1, 1, null, -6, "facebookButton", "wwwButton");

        ScreenAdjusment background = new GameObject("Background").AddComponent<ScreenAdjusment>();
        // The textures at z 5 sit behind the frames at z 4. All of them are 6 units wide and
        // centred on the origin, so the 9-unit game part and the 1-unit ad part overlap there and
        // are not stacked.
        background.fullScreenTexture = Picture("fullScreenTexture", 6, 10, 0, 0, 5);
        background.gamePartTexture = Picture("gamePartTexture", 6, 9, 0, 0, 5);
        background.adPartTexture = Picture("adPartTexture", 6, 1, 0, 0, 5);
        background.gamePartFrame = Picture("gamePartFrame", 6, 9, 0, 0, 4);
        background.adPartFrame = Picture("adPartFrame", 6, 1, 0, 0, 4);

        new GameObject("Ads").AddComponent<AdsController>();
    }

    static void SinglePlayerSettings(GameObject music)
    {
        SinglePlayerSettings settings = Script<SinglePlayerSettings>("SinglePlayerSettings");
        settings.audioSource = music;
        // SinglePlayerSettings keeps the labels' GameObjects, while Options keeps the GUIText
        // components.
        settings.playAsText = Text("playAsText", "Play as").gameObject;
        settings.battleSizeText = Text("battleSizeText", "Battle size").gameObject;
        settings.difficultyText = Text("difficultyText", "Difficulty").gameObject;
        settings.battlefieldText = Text("battlefieldText", "").gameObject;
        // Every public Texture2D field gets a blank 100×100 texture named after the field.
        // Program.Show can then report a GUI button's background by that field name.
        foreach (FieldInfo f in typeof(SinglePlayerSettings).GetFields())
            if (f.FieldType == typeof(Texture2D)) f.SetValue(settings, new Texture2D(100, 100) { name = f.Name });
        Pairs(settings, 1, 1, null, -6, "backButton", "saveButton");
    }

    static void Rules(GameObject music)
    {
        Rules rules = Script<Rules>("Rules");
        rules.audioSource = music;
        // A pivotY of 1 puts the pivot on the sprite's top edge, so this 30-unit page hangs down
        // from y 0.
        rules.rules = Picture("rulesPage", 6, 30, 0, 0, 1, null, 1);
        Pairs(rules, 1, 1, null, -6, "backButton");

        RulesBackground background = new GameObject("RulesBackground").AddComponent<RulesBackground>();
        background.rulesBackGround = Picture("rulesBackGround", 6, 10, 0, 0, 3);
        // The second background is offset to (1, 2) and lies at z 4, one step behind the first at
        // z 3.
        background.rulesBackGround1 = Picture("rulesBackGround1", 6, 10, 1, 2, 4);

        new GameObject("Arrows").AddComponent<Arrows>().arrows = Picture("arrow", 1, 1, 0, 0, -2);
    }

    static void Options(GameObject music)
    {
        Options options = Script<Options>("Options");
        options.audioSource = music;
        options.musicText = Text("musicText", "Music");
        options.soundsText = Text("soundsText", "Sounds");
        Pairs(options, 1, 1, null, -6, "backButton", "saveButton", "musicButton", "soundsButton", "beltatraButton");
    }

    static void SinglePlayer(GameObject music)
    {
        // All gameplay scripts share this one object, and each link set below points back at it.
        GameObject engineObject = new GameObject("GameEngine");
        GameEngine engine = engineObject.AddComponent<GameEngine>();
        SinglePlayer computer = engineObject.AddComponent<SinglePlayer>();
        GameplaySounds sounds = engineObject.AddComponent<GameplaySounds>();
        EndGameSounds endSounds = engineObject.AddComponent<EndGameSounds>();
        Animations animations = engineObject.AddComponent<Animations>();
        engineObject.AddComponent<ClickSounds>().clickSound = new AudioClip("click");
        engineObject.AddComponent<AudioSource>();

        computer.otherGameObject = engineObject;
        computer.audioSource = music;
        sounds.otherGameObject = engineObject;
        endSounds.audioSource = music;
        endSounds.victorySound = new AudioClip("victory");
        endSounds.defeatSound = new AudioClip("defeat");
        animations.anotherObject = engineObject;

        // Board at z 10, border at 11, score texture at 11 and frames at 12, so the frames are
        // furthest from the camera.
        engine.field = Picture("field", 8, 10, 0, 0, 10);
        engine.fieldBorder = Picture("fieldBorder", 8, 10, 0, 0, 11);
        engine.unitTest = Picture("unitTest", 0.5f, 0.5f, 0, 0, 0);
        engine.gamePartFrame = Picture("gamePartFrame", 6, 8, 0, 0, 12);
        engine.adPartFrame = Picture("adPartFrame", 6, 1, 0, 0, 12);
        engine.scorePartFrame = Picture("scorePartFrame", 6, 1, 0, 0, 12);
        engine.scorePartTexture = Picture("scorePartTexture", 6, 1, 0, 0, 11);
        engine.redON = Picture("redON", 1, 1, 0, 0, 10);
        engine.redOFF = Picture("redOFF", 1, 1, 0, 0, 10);
        engine.blueON = Picture("blueON", 1, 1, 0, 0, 10);
        engine.blueOFF = Picture("blueOFF", 1, 1, 0, 0, 10);
        // Every public GUIText field of GameEngine gets a label named after the field. Fields
        // whose names start with "score" begin at "0" and the rest begin empty, and Program.Show
        // skips empty texts until something fills them.
        foreach (FieldInfo f in typeof(GameEngine).GetFields())
            if (f.FieldType == typeof(GUIText)) f.SetValue(engine, Text(f.Name, f.Name.StartsWith("score") ? "0" : ""));
        // The banners are built like buttons, 6 by 2 at z -8, nearer the camera than any other
        // picture.
        Pairs(engine, 6, 2, null, -8, "victoryBanner", "defeatBanner");
        // Pairs gave the OFF looks colliders, and these two are switched off at once, so Show does
        // not mark the banners as tappable at the start.
        engine.victoryBannerOFF.collider2D.enabled = false;
        engine.defeatBannerOFF.collider2D.enabled = false;
        engine.pickUpUnit = new AudioClip("pickUpUnit");
        engine.placeUpUnit = new AudioClip("placeUpUnit");
        engine.electricalShock = new AudioClip("electricalShock");

        // Static unit sprites and the markers, a little smaller than a board cell; animated
        // units, hide effects and lightning are prefabs.
        foreach (FieldInfo f in typeof(GameEngine).GetFields())
            if (f.FieldType == typeof(Sprite)) f.SetValue(engine, Art(f.Name, 0.5f, 0.5f));
        // Prefab shows 1-unit art at half scale, so these come out at the same 0.5-unit size as
        // the static unit sprites.
        engine.red_T = Prefab("red_T");
        engine.blue_T = Prefab("blue_T");
        engine.red_M = Prefab("red_M");
        engine.blue_M = Prefab("blue_M");
        foreach (FieldInfo f in typeof(Animations).GetFields())
            if (f.FieldType == typeof(GameObject) && f.Name != "upperUnitsPlace" && f.GetValue(animations) == null) f.SetValue(animations, Prefab(f.Name));

        GameObject unitsPanel = new GameObject("UpperUnits");
        // The string-free overload is used so the panel object made here also receives the click
        // sound and AudioSource.
        UpperUnits units = Script<UpperUnits>(unitsPanel);
        units.anotherGameObject = engineObject;
        // These are children of unitsPanel with pivotY 0, so their bottom edge sits at the panel's
        // origin and the 5-unit pictures rise from y 0. For example, the texture spans y 0 to 5.
        units.upperMenuTexture = Picture("upperUnitsTexture", 6, 5, 0, 0, 7, unitsPanel, 0);
        units.upperMenuFrame = Picture("upperUnitsFrame", 6, 5, 0, 0, 6, unitsPanel, 0);
        units.upperUnitsPlace = Picture("upperUnitsPlace", 6, 5, 0, 0, 5, unitsPanel, 0);
        animations.upperUnitsPlace = units.upperUnitsPlace;
        // Picture adds no collider, so the tab gets its own on the next line to take taps.
        units.upperMenuTab = Picture("upperUnitsTab", 1, 1, 0, 0, -6, unitsPanel);
        units.upperMenuTab.AddComponent<BoxCollider2D>();
        // The home strip lies just under the open panel, clear of its tab, so that Random's clearing
        // (units below y 0) takes the units still at home.
        engine.home = Picture("home", 4.2f, 0.8f, 0, -0.3f, 4, unitsPanel);
        Pairs(units, 3, 1, null, -6, "startButton");
        Pairs(units, 1, 1, null, -6, "randomButton");

        GameObject menuPanel = new GameObject("UpperMenu");
        UpperMenu menu = Script<UpperMenu>(menuPanel);
        menu.anotherGameObject = engineObject;
        // The menu pictures at z -4 and -5 lie in front of the units panel at z 7, 6 and 5.
        menu.upperMenuTexture = Picture("upperMenuTexture", 6, 5, 0, 0, -4, menuPanel, 0);
        menu.upperMenuFrame = Picture("upperMenuFrame", 6, 5, 0, 0, -5, menuPanel, 0);
        // The menu slides over the units panel, so its tab and buttons lie nearer the camera.
        menu.upperMenuTab = Picture("upperMenuTab", 1, 1, 0, 0, -7, menuPanel);
        menu.upperMenuTab.AddComponent<BoxCollider2D>();
        Pairs(menu, 3, 1, menuPanel, -7, "newGameButton", "mainMenuButton", "exitButton");
    }

    // A level's script on its own object, with the click sound and its audio source.
    static T Script<T>(string name) where T : MonoBehaviour { return Script<T>(new GameObject(name)); }

    /// <summary>
    /// Every level script gets a ClickSounds with a "click" clip and an AudioSource on its own
    /// object.
    /// </summary>
    static T Script<T>(GameObject owner) where T : MonoBehaviour
    {
        T script = owner.AddComponent<T>();
        owner.AddComponent<ClickSounds>().clickSound = new AudioClip("click");
        owner.AddComponent<AudioSource>();
        // This names each public GUIStyle field after itself so Program.Show can list GUI buttons
        // by style name. It relies on each such field already holding an instance once
        // AddComponent returns; a null field throws here.
        foreach (FieldInfo f in typeof(T).GetFields())
            if (f.FieldType == typeof(GUIStyle)) ((GUIStyle)f.GetValue(script)).name = f.Name;
        return script;
    }

    // A blank sprite, width by height world units, its pivot at the centre or the bottom.
    static Sprite Art(string name, float width, float height, float pivotY = 0.5f)
    {
        // The texture uses 100 pixels per world unit, matching the 100 given to Sprite.Create, so
        // the sprite spans width × height units. For example, width 6 gives 600 px, and 600 / 100
        // = 6 units.
        Texture2D texture = new Texture2D((int)(width * 100), (int)(height * 100)) { name = name };
        // The pivot is always centred in x. In y, 0 is the bottom edge, 0.5 the centre and 1 the
        // top.
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, pivotY), 100);
    }

    static GameObject Picture(string name, float width, float height, float x, float y, float z, GameObject parent = null, float pivotY = 0.5f)
    {
        GameObject picture = new GameObject(name);
        picture.AddComponent<SpriteRenderer>().sprite = Art(name, width, height, pivotY);
        // The parent is set before the position, so x, y and z are world coordinates whether or
        // not there is a parent.
        if (parent != null) picture.transform.parent = parent.transform;
        picture.transform.position = new Vector3(x, y, z);
        return picture;
    }

    // Sprite buttons for the script's NAMEOFF and NAMEON fields: the OFF look carries the
    // collider, the ON look shows while pressed.
    static void Pairs(object script, float width, float height, GameObject parent, float z, params string[] names)
    {
        foreach (string name in names)
        {
            // Both looks share size, place and z. Only OFF takes taps, and ON starts hidden.
            GameObject off = Picture(name + "OFF", width, height, 0, 0, z, parent);
            off.AddComponent<BoxCollider2D>();
            GameObject on = Picture(name + "ON", width, height, 0, 0, z, parent);
            on.renderer.enabled = false;
            // GetField finds only public fields. A missing NAMEOFF or NAMEON field gives null, and
            // the SetValue call then throws.
            script.GetType().GetField(name + "OFF").SetValue(script, off);
            script.GetType().GetField(name + "ON").SetValue(script, on);
        }
    }

    static GUIText Text(string name, string text)
    {
        // The label is placed at the transform's default position, which Program.Show reads as
        // viewport 0, 0.
        GUIText label = new GameObject(name).AddComponent<GUIText>();
        label.text = text;
        return label;
    }

    static GameObject Prefab(string name)
    {
        GameObject prefab = Runtime.NewTemplate(name);
        prefab.AddComponent<SpriteRenderer>().sprite = Art(name, 1, 1);
        // At half scale the 1-unit art shows as 0.5 units.
        prefab.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        return prefab;
    }
}
