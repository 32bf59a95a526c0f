/*
 * Checks the parts around the battle: the sliding menus, sound and music settings, the background
 * and arrow layout, and the ads controller. Tests tap buttons by their screen points and advance
 * time with wait commands. They then read transform positions, renderer visibility, audio volume,
 * or the "sound:" and ad lines Play collects from the engine's output. After Runtime.LoadLevel the
 * old components are gone, so each test looks them up again with Find.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The in-game menus, sounds and music, the screen layout helpers and the ads.
public class SupportTests
{
    /// <summary>
    /// Part-way through the slide the menu sits between y 4 (shut) and y 0 (open), and Escape opens
    /// it just as a tab tap does.
    /// </summary>
    [Fact]
    public void UpperMenuSlidesOpenAndShutAndItsButtonsLeave()
    {
        using (Play play = BattleTests.Battle())
        {
            UpperMenu menu = play.Find<UpperMenu>();
            play.Tap(menu.upperMenuTab);
            play.Do("wait 0.05");
            Assert.InRange(menu.transform.position.y, 0.1f, 3.9f);
            play.Do("wait 0.2");
            Assert.Equal(0, menu.transform.position.y);
            Assert.False(play.Find<GameEngine>().menuClosed);
            play.Tap(menu.upperMenuTab);
            play.Do("wait 0.2");
            Assert.Equal(4, menu.transform.position.y);
            play.Do("key escape", "wait 0.2");
            Assert.Equal(0, menu.transform.position.y);
            play.Tap(menu.newGameButtonOFF);
            Assert.Equal("SinglePlayerSettings", Runtime.LoadedLevel);

            // The tap before this one left the level, so it is loaded again before each remaining
            // button is tried.
            Runtime.LoadLevel("SinglePlayer");
            menu = play.Find<UpperMenu>();
            play.Do("key escape", "wait 0.2");
            play.Tap(menu.mainMenuButtonOFF);
            Assert.Equal("MainMenu", Runtime.LoadedLevel);

            Runtime.LoadLevel("SinglePlayer");
            play.Do("key escape", "wait 0.2");
            play.Tap(play.Find<UpperMenu>().exitButtonOFF);
            Assert.True(Runtime.QuitRequested);
        }
    }

    [Fact]
    public void UnitsPanelSlidesTheShadowsOpenAndShutDuringTheBattle()
    {
        using (Play play = BattleTests.Battle())
        {
            BattleTests.Deploy(play);
            UpperUnits panel = play.Find<UpperUnits>();
            // Shadow6 stays above the top of the screen while the panel is shut, and comes into
            // view only while the panel is open at y 0.
            GameObject shadow = Runtime.Objects.First(g => g.tag == "Shadow6");
            Assert.True(Camera.main.WorldToScreenPoint(shadow.transform.position).y > Screen.height);
            play.Tap(panel.upperMenuTab);
            play.Do("wait 0.2");
            Assert.Equal(0, panel.transform.position.y);
            Assert.InRange(Camera.main.WorldToScreenPoint(shadow.transform.position).y, 0, Screen.height);
            play.Tap(panel.upperMenuTab);
            play.Do("wait 0.2");
            Assert.Equal(4, panel.transform.position.y);
            Assert.True(Camera.main.WorldToScreenPoint(shadow.transform.position).y > Screen.height);
        }
    }

    [Fact]
    public void SoundsPlayOnlyWhenTurnedOn()
    {
        // One game runs with the sounds option on and one with it off.
        foreach (int sounds in new[] { 1, 0 })
            using (Play play = new Play("SinglePlayer", ("sounds", sounds)))
            {
                GameEngine ge = play.Find<GameEngine>();
                GameObject unit = BattleTests.HomeUnits().Last();
                play.Do("drag " + Play.At(unit) + " " + Play.At(ge.battlefieldArray[9, 0]), "wait 0.3");
                play.Tap(play.Find<UpperUnits>().randomButtonOFF);
                string[] heard = play.Output.Where(line => line.StartsWith("sound:")).Distinct().ToArray();
                // Distinct keeps the order in which sounds were first heard: pick-up, then
                // placing, then the random button's click.
                Assert.Equal(sounds == 1 ? new[] { "sound: pickUpUnit", "sound: placeUpUnit", "sound: click" } : new string[0], heard);
            }
    }

    /// <summary>
    /// Times add up: at 0.3 s the music is fading in, by 2.3 s and still at 29.3 s it is at full
    /// volume, at 30.3 s it is fading out, and by 31.8 s it is silent.
    /// </summary>
    [Fact]
    public void MusicFadesInAndOutAfterItsEndTime()
    {
        using (Play play = new Play("MainMenu"))
        {
            AudioSource music = play.Object("Music").GetComponent<AudioSource>();
            play.Do("wait 0.3");
            Assert.InRange(music.volume, 0.2f, 0.6f);
            play.Do("wait 2");
            Assert.Equal(1, music.volume, 2);
            play.Do("wait 27");
            Assert.Equal(1, music.volume, 2);
            play.Do("wait 1");
            Assert.InRange(music.volume, 0.4f, 0.9f);
            play.Do("wait 1.5");
            Assert.Equal(0, music.volume);
        }
    }

    /// <summary>
    /// On the main menu only the split backgrounds and frames are visible. The game part is 9.0625
    /// units high, and the ad part's bottom sits at y −5 with its top meeting the game part's
    /// bottom.
    /// </summary>
    [Fact]
    public void LayoutHelpersFitTheBackgroundsAndFadeTheArrow()
    {
        using (Play play = new Play("MainMenu"))
        {
            ScreenAdjusment screen = play.Find<ScreenAdjusment>();
            Assert.Equal(new[] { false, true, true, true, true },
                new[] { screen.fullScreenTexture, screen.gamePartTexture, screen.adPartTexture, screen.gamePartFrame, screen.adPartFrame }.Select(Play.Shown));
            Assert.Equal(9.0625f, screen.gamePartTexture.renderer.bounds.size.y, 3);
            Assert.Equal(-5f, screen.adPartTexture.renderer.bounds.min.y, 3);
            Assert.Equal(screen.gamePartTexture.renderer.bounds.min.y, screen.adPartTexture.renderer.bounds.max.y, 3);

            Runtime.LoadLevel("Rules");
            play.Do("wait 0.1");
            RulesBackground background = play.Find<RulesBackground>();
            Assert.Equal(new Vector3(0, 0, -1), background.rulesBackGround1.transform.position);
            Transform arrow = play.Find<Arrows>().arrows.transform;
            // The arrow starts at (2.4, 0, −2) at 0.6 scale. It is part-way faded after 1 s and
            // fully transparent after 4 s.
            Assert.Equal(new Vector3(2.4f, 0, -2), arrow.position);
            Assert.Equal(0.6f, arrow.localScale.x, 3);
            play.Do("wait 1");
            Assert.InRange(arrow.GetComponent<Renderer>().material.color.a, 0.1f, 0.95f);
            play.Do("wait 3");
            Assert.Equal(0, arrow.GetComponent<Renderer>().material.color.a);
        }
    }

    /// <summary>
    /// Expects the exact line the ads controller prints when it creates its plug-in object.
    /// </summary>
    [Fact]
    public void AdsControllerCreatesTheAdPlugInObject()
    {
        using (Play play = new Play("MainMenu"))
            Assert.Contains("ad plug-in: stand-in object created, no ads loaded", play.Output);
    }
}
