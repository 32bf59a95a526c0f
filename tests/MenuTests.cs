/*
 * Tests the start screen and the menus by opening a level through Play, optionally with (key,
 * value) settings, then tapping screen points, dragging, pressing keys or waiting. Each test
 * checks the loaded level, the values in PlayerPrefs, which objects show and the printed lines
 * such as the click sound or an opened address. Taps are fixed pixel points on the stub's 480 by
 * 800 screen, so x 240 is its horizontal middle and the y values pick the buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The start screen and the menu screens.
public class MenuTests
{
    [Fact]
    public void FirstLaunchWritesDefaultsAndOpensTheMainMenu()
    {
        using (Play play = new Play())
        {
            // Play with no level starts at the first launch: after 0.4 s the level is still
            // StartScreen, 0.2 s later it is MainMenu, and red units, size 0, difficulty 1, music
            // 1 and sounds 1 have been saved.
            play.Do("wait 0.4");
            Assert.Equal("StartScreen", Runtime.LoadedLevel);
            play.Do("wait 0.2");
            Assert.Equal("MainMenu", Runtime.LoadedLevel);
            Assert.Equal("red", PlayerPrefs.GetString("unitsColour"));
            Assert.Equal(new[] { 0, 1, 1, 1 }, new[] { "battleSize", "difficulty", "music", "sounds" }.Select(PlayerPrefs.GetInt));
        }
    }

    [Fact]
    public void LaterLaunchKeepsSavedOptions()
    {
        using (Play play = new Play("MainMenu", ("music", 0), ("difficulty", 3)))
        {
            // Reloading StartScreen with music 0 and difficulty 3 already saved must leave both
            // unchanged once it has moved on a second later.
            Runtime.LoadLevel("StartScreen");
            play.Do("wait 1");
            Assert.Equal(0, PlayerPrefs.GetInt("music"));
            Assert.Equal(3, PlayerPrefs.GetInt("difficulty"));
        }
    }

    [Fact]
    public void MainMenuButtonsOpenTheirScreensAfterTheClick()
    {
        using (Play play = new Play("MainMenu"))
        {
            Assert.True(play.Object("Music").GetComponent<AudioSource>().enabled);
            // (240, 267) is the Options button: the click sound prints at once, but the level
            // changes only after a 0.25 s wait.
            play.Do("tap 240 267");
            Assert.Contains("sound: click", play.Output);
            Assert.Equal("MainMenu", Runtime.LoadedLevel);
            play.Do("wait 0.25");
            Assert.Equal("Options", Runtime.LoadedLevel);
            Runtime.LoadLevel("MainMenu");
            // Each button is tried from a freshly loaded MainMenu: y 354 opens Rules, 441 opens
            // SinglePlayerSettings and 180 requests quitting.
            play.Do("tap 240 354", "wait 0.25");
            Assert.Equal("Rules", Runtime.LoadedLevel);
            Runtime.LoadLevel("MainMenu");
            play.Do("tap 240 441", "wait 0.25");
            Assert.Equal("SinglePlayerSettings", Runtime.LoadedLevel);
            Runtime.LoadLevel("MainMenu");
            play.Do("tap 240 180", "wait 0.25");
            Assert.True(Runtime.QuitRequested);
        }
    }

    [Fact]
    public void SilentMainMenuLeavesAtOnceWithoutMusic()
    {
        using (Play play = new Play("MainMenu", ("sounds", 0), ("music", 0)))
        {
            // With music and sounds both 0 the music source starts disabled, and the same Options
            // tap loads at once, with no click printed.
            Assert.False(play.Object("Music").GetComponent<AudioSource>().enabled);
            play.Do("tap 240 267");
            Assert.Equal("Options", Runtime.LoadedLevel);
            Assert.DoesNotContain("sound: click", play.Output);
        }
    }

    [Fact]
    public void LinkShowsPressedLookAndOpensOnlyWhenReleasedOverIt()
    {
        using (Play play = new Play("MainMenu"))
        {
            GameObject off = play.Object("facebookButtonOFF"), on = play.Object("facebookButtonON");
            // A touch begun over the link button switches it to its ON look; ending the touch at
            // the screen centre, off the button, restores OFF and opens nothing.
            Runtime.SetTouch(TouchPhase.Began, Camera.main.WorldToScreenPoint(off.transform.position));
            Runtime.Frame();
            Assert.True(Play.Shown(on) && !Play.Shown(off));
            play.Do("wait 0.1");
            Runtime.SetTouch(TouchPhase.Ended, new Vector2(240, 400));
            Runtime.Frame();
            Assert.True(Play.Shown(off) && !Play.Shown(on));
            Assert.DoesNotContain(play.Output, line => line.StartsWith("open:"));
            // A full tap on the www button, by contrast, prints its opened address.
            play.Tap(play.Object("wwwButtonOFF"));
            Assert.Contains("open: http://www.examplegames.example", play.Output);
        }
    }

    [Fact]
    public void SettingsSaveEachChoiceAtOnceAndHighlightIt()
    {
        using (Play play = new Play("SinglePlayerSettings"))
        {
            SinglePlayerSettings settings = play.Find<SinglePlayerSettings>();
            // Together the three taps choose blue units, battle size 1 and difficulty 3, each
            // saved at once; size 1 lights the second size button, while difficulty 3 lights the
            // third.
            play.Do("tap 323 550", "tap 323 458", "tap 414 367");
            Assert.Equal("blue", PlayerPrefs.GetString("unitsColour"));
            Assert.Equal(1, PlayerPrefs.GetInt("battleSize"));
            Assert.Equal(3, PlayerPrefs.GetInt("difficulty"));
            Assert.Equal(new[] { "redPlayerNormal", "bluePlayerActive", "level_1_Normal", "level_2_Active", "level_2_Normal", "level_3_Active" },
                new[] { settings.redPlayerStyle, settings.bluePlayerStyle, settings.battleSize_1_Style, settings.battleSize_2_Style, settings.difficulty_2_Style, settings.difficulty_3_Style }
                    .Select(style => style.normal.background.name));
            play.Tap(settings.saveButtonOFF);
            Assert.Equal("SinglePlayer", Runtime.LoadedLevel);
        }
    }

    [Fact]
    public void SettingsBackAndEscapeReturnToTheMainMenu()
    {
        using (Play play = new Play("SinglePlayerSettings", ("difficulty", 2)))
        {
            // Saved difficulty 2 shows the second difficulty button active on entry; the back
            // button and then Escape each return to MainMenu.
            Assert.Equal("level_2_Active", play.Find<SinglePlayerSettings>().difficulty_2_Style.normal.background.name);
            play.Tap(play.Object("backButtonOFF"));
            Assert.Equal("MainMenu", Runtime.LoadedLevel);
            Runtime.LoadLevel("SinglePlayerSettings");
            play.Do("key escape");
            Assert.Equal("MainMenu", Runtime.LoadedLevel);
        }
    }

    [Fact]
    public void RulesPageScrollsWithInertiaBetweenItsLimits()
    {
        using (Play play = new Play("Rules"))
        {
            Transform page = play.Object("rulesPage").transform;
            Assert.Equal(5.15f, page.position.y, 3);
            // The page starts at y 5.15, its lower limit; x is set to 0.5 so the test can check
            // that scrolling moves y only.
            page.position = new Vector3(0.5f, page.position.y, page.position.z);
            // Dragging the finger down from 300 to 200 pixels keeps the page at its limit, while
            // dragging it up by 100 lifts it past 8 and it keeps rising after release.
            play.Do("drag 240 300 240 200");
            Assert.Equal(5.15f, page.position.y, 3);
            play.Do("drag 240 200 240 300");
            float released = page.position.y;
            Assert.True(released > 8);
            play.Do("wait 0.5");
            Assert.True(page.position.y > released);
            // Two long upward drags and a second of coasting stop at exactly 26.85, the upper
            // limit.
            play.Do("drag 240 100 240 700", "drag 240 100 240 700", "wait 1");
            Assert.Equal(26.85f, page.position.y, 3);
            Assert.Equal(0.5f, page.position.x);
            play.Tap(play.Object("backButtonOFF"));
            Assert.Equal("MainMenu", Runtime.LoadedLevel);
            Runtime.LoadLevel("Rules");
            play.Do("key escape");
            Assert.Equal("MainMenu", Runtime.LoadedLevel);
        }
    }

    [Fact]
    public void OptionsSaveKeepsToggles()
    {
        using (Play play = new Play("Options"))
        {
            Options options = play.Find<Options>();
            // Tapping music off saves 0 at once and keeps the OFF look shown; three taps on sounds
            // flip it three times to 0, and Save keeps both values.
            play.Tap(options.musicButtonOFF);
            Assert.Equal(0, PlayerPrefs.GetInt("music"));
            Assert.True(Play.Shown(options.musicButtonOFF) && !Play.Shown(options.musicButtonON));
            play.Tap(options.soundsButtonOFF);
            play.Tap(options.soundsButtonOFF);
            play.Tap(options.soundsButtonOFF);
            Assert.Equal(0, PlayerPrefs.GetInt("sounds"));
            play.Tap(options.saveButtonOFF);
            Assert.Equal("MainMenu", Runtime.LoadedLevel);
            Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("music"), PlayerPrefs.GetInt("sounds") });
        }
    }

    [Fact]
    public void OptionsBackPutsBackTheValuesFoundOnEntry()
    {
        using (Play play = new Play("Options", ("sounds", 0)))
        {
            Options options = play.Find<Options>();
            play.Tap(options.musicButtonOFF);
            play.Tap(options.soundsButtonOFF);
            // Entered with sounds 0, the taps give music 0 and sounds 1; Back restores 1 and 0,
            // the values found on entry, not the changed ones.
            Assert.Equal(new[] { 0, 1 }, new[] { PlayerPrefs.GetInt("music"), PlayerPrefs.GetInt("sounds") });
            play.Tap(options.backButtonOFF);
            Assert.Equal("MainMenu", Runtime.LoadedLevel);
            Assert.Equal(new[] { 1, 0 }, new[] { PlayerPrefs.GetInt("music"), PlayerPrefs.GetInt("sounds") });
        }
    }

    [Fact]
    public void OptionsLinkOpensItsAddressAndEscapeLeaves()
    {
        using (Play play = new Play("Options"))
        {
            // The link button prints its opened address at once, and Escape then leaves for
            // MainMenu.
            play.Tap(play.Find<Options>().beltatraButtonOFF);
            Assert.Contains("open: http://games.example/apps/", play.Output);
            play.Do("key escape");
            Assert.Equal("MainMenu", Runtime.LoadedLevel);
        }
    }
}
