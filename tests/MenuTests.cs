using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1-5: the start screen and the menu screens.
public class MenuTests
{
    [Fact]
    public void FirstLaunchWritesDefaultsAndOpensTheMainMenu()
    {
        using (Play play = new Play())
        {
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
            play.Do("tap 240 267");
            Assert.Contains("sound: click", play.Output);
            Assert.Equal("MainMenu", Runtime.LoadedLevel);
            play.Do("wait 0.25");
            Assert.Equal("Options", Runtime.LoadedLevel);
            Runtime.LoadLevel("MainMenu");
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
            Runtime.SetTouch(TouchPhase.Began, Camera.main.WorldToScreenPoint(off.transform.position));
            Runtime.Frame();
            Assert.True(Play.Shown(on) && !Play.Shown(off));
            play.Do("wait 0.1");
            Runtime.SetTouch(TouchPhase.Ended, new Vector2(240, 400));
            Runtime.Frame();
            Assert.True(Play.Shown(off) && !Play.Shown(on));
            Assert.DoesNotContain(play.Output, line => line.StartsWith("open:"));
            play.Tap(play.Object("wwwButtonOFF"));
            Assert.Contains("open: http://www.examplegames.example", play.Output);
        }
    }
}
