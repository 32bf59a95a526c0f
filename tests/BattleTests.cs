/*
 * Drives single-player battles from the SinglePlayer level through Play's drag, tap and wait
 * commands, then checks GameEngine's board, the unit sprites' positions and the printed lines.
 * Battle opens the level with the given settings, Deploy puts every home unit on the board and
 * taps Start, and Rearrange trims the computer's laid-out army to a known position before a move
 * is made. Board cells are found in battlefieldArray by row and column and compared by reference,
 * and each test disposes its Play at the end of its using block.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The battle, played through the SinglePlayer level's builder and the host's commands.
public class BattleTests
{
    /// <summary>
    /// The arguments go to Play as (key, value) pairs beside the level name, the same keys the
    /// settings screen saves in PlayerPrefs; by default the battle is size 0, red units, difficulty
    /// 1.
    /// </summary>
    public static Play Battle(int size = 0, string colour = "red", int difficulty = 1)
    {
        return new Play("SinglePlayer", ("battleSize", size), ("unitsColour", colour), ("difficulty", difficulty));
    }

    public static IEnumerable<Area> Cells(GameEngine ge, string state)
    {
        // Cast enumerates the two-dimensional array row by row, so cells come out in board order;
        // only cells whose state equals the given string, such as Player1, Player2 or Empty, are
        // kept.
        return ge.battlefieldArray.Cast<Area>().Where(a => a.state == state);
    }

    public static IEnumerable<GameObject> HomeUnits()
    {
        // The first GetComponent call tests through Object's bool conversion that the object has a
        // DragPlayer at all before fromHome is read.
        return Runtime.Objects.Where(g => g.GetComponent<DragPlayer>() && g.GetComponent<DragPlayer>().fromHome);
    }

    // Drags the home units onto the board, the given ranks first into row 6 from column 0 on,
    // the rest into rows 9, 8 and 7, then taps Start.
    public static GameEngine Deploy(Play play, params string[] front)
    {
        GameEngine ge = play.Find<GameEngine>();
        // For front { "3" } the list starts with (6, 0) alone; rows 9, 8 and 7 then add all eight
        // cells each and row 6 adds (6, 1) to (6, 7), skipping any cell already listed.
        List<Area> cells = Enumerable.Range(0, 8).Select(j => ge.battlefieldArray[6, j]).Take(front.Length).ToList();
        foreach (int i in new[] { 9, 8, 7, 6 })
            cells.AddRange(Enumerable.Range(0, 8).Select(j => ge.battlefieldArray[i, j]).Where(a => !cells.Contains(a)));
        int k = 0;
        // The 30 empty ranks match any unit, so the rest of the home units follow the given ranks;
        // LastOrDefault takes the last match, and the first rank with no home unit left ends all
        // placing through the break.
        foreach (string rank in front.Concat(Enumerable.Repeat("", 30)))
        {
            GameObject unit = HomeUnits().LastOrDefault(g => rank == "" || g.tag == rank);
            if (unit == null) break;
            play.Do("drag " + Play.At(unit) + " " + Play.At(cells[k++]), "wait 0.3");
        }
        // Start is tapped only after every drag has had its 0.3 s, and one more second passes
        // before the engine is handed back.
        play.Tap(play.Find<UpperUnits>().startButtonOFF);
        play.Do("wait 1");
        return ge;
    }

    // Leaves the computer only the ranked units given as (rank, row, column), each taken with its
    // sprite from where it was laid out; a mine given is moved the same way, and its other mines
    // and its treasure stay where they are.
    static void Rearrange(GameEngine ge, params (string tag, int i, int j)[] units)
    {
        // Each computer cell is paired with the object of the same tag at its position; First
        // throws if a laid-out piece has no such object.
        List<(Area cell, GameObject sprite)> pieces = Cells(ge, "Player2").Select(a => (a, Runtime.Objects.First(g => g.tag == a.tag && Play.At(g) == Play.At(a)))).ToList();
        // All the computer's cells are emptied first, so only the cells set below, and the
        // treasure and mines put back after the loop, count as Player2.
        pieces.ForEach(piece => piece.cell.state = "Empty");
        foreach ((string tag, int i, int j) in units)
        {
            (Area cell, GameObject sprite) piece = pieces.First(p => p.cell.tag == tag);
            pieces.Remove(piece);
            Area cell = ge.battlefieldArray[i, j];
            cell.state = "Player2";
            cell.tag = tag;
            // posX and posY are screen pixels, turned into world space at depth zLie; only x and y
            // are used, so the sprite keeps its own z.
            Vector3 at = Camera.main.ScreenToWorldPoint(new Vector3(cell.posX, cell.posY, ge.zLie));
            piece.sprite.transform.position = new Vector3(at.x, at.y, piece.sprite.transform.position.z);
        }
        // Pieces not listed keep their place if they are the treasure or a mine; any other rank
        // loses its cell and has its object destroyed.
        foreach ((Area cell, GameObject sprite) in pieces)
            if (cell.tag == "T" || cell.tag == "M") cell.state = "Player2";
            else Object.Destroy(sprite);
    }

    [Fact]
    public void ArmiesAreLaidOutForTheBattleSize()
    {
        using (Play play = Battle(size: 1, difficulty: 2))
        {
            GameEngine ge = play.Find<GameEngine>();
            // Column 1 of numberOfUnitsDefaultArray, read with battle size 1, gives the expected
            // count per kind in the order of kinds, T first and M last.
            int[] defaults = Enumerable.Range(0, 8).Select(k => ge.numberOfUnitsDefaultArray[k, 1]).ToArray();
            string[] kinds = { "T", "1", "2", "3", "4", "5", "6", "M" };
            Assert.Equal(22, HomeUnits().Count());
            Assert.Equal(defaults, kinds.Select(t => HomeUnits().Count(g => g.tag == t)));
            List<Area> computer = Cells(ge, "Player2").ToList();
            Assert.Equal(defaults, kinds.Select(t => computer.Count(a => a.tag == t)));
            Area treasure = computer.Single(a => a.tag == "T");
            // The computer's treasure lies at posY 640 with a mine in the same column at posY 586,
            // one 54-pixel cell away, and no computer cell lies below posY 478.
            Assert.Equal(640, treasure.posY);
            Assert.Equal("M", computer.Single(a => a.posX == treasure.posX && a.posY == 586).tag);
            Assert.All(computer, a => Assert.True(a.posY >= 478));
            // The home units and the computer's pieces have the same counts per kind, so the
            // computer also has 22, each drawn with the blue back sprite.
            Assert.Equal(22, Runtime.Objects.Count(g => g.GetComponent<SpriteRenderer>() && g.GetComponent<SpriteRenderer>().sprite == ge.blue_Back));
        }
    }

    [Fact]
    public void SetupPlacesUnitsAndStartBeginsTheBattle()
    {
        using (Play play = Battle())
        {
            GameEngine ge = play.Find<GameEngine>();
            UpperUnits panel = play.Find<UpperUnits>();
            GameObject six = HomeUnits().Single(g => g.tag == "6");
            play.Do("drag " + Play.At(six) + " " + Play.At(ge.battlefieldArray[6, 3]), "wait 0.3");
            Assert.Equal(new[] { "Player1", "6" }, new[] { ge.battlefieldArray[6, 3].state, ge.battlefieldArray[6, 3].tag });
            Assert.Equal(Play.At(ge.battlefieldArray[6, 3]), Play.At(six));
            // With only the 6 placed the Start button stays hidden; the random button fills the
            // rest of the setup and Start then shows.
            Assert.False(Play.Shown(panel.startButtonOFF));

            play.Tap(panel.randomButtonOFF);
            play.Do("wait 0.2");
            Assert.True(Play.Shown(panel.startButtonOFF));
            play.Tap(panel.startButtonOFF);
            play.Do("wait 1");
            Assert.False(ge.preparationState);
            Assert.Equal(4, panel.transform.position.y);
            // A hidden text reads as empty here; with the default size 0 the kinds T, 1 to 6 and M
            // read 1, 2, 2, 3, 2, 1, 1 and 4.
            Assert.Equal(new[] { "1/1", "2/2", "2/2", "3/3", "2/2", "1/1", "1/1", "4/4" },
                new[] { ge.leftT, ge.left1, ge.left2, ge.left3, ge.left4, ge.left5, ge.left6, ge.leftM }.Select(t => t.enabled ? t.text : ""));
            Assert.Equal(16, Runtime.Objects.Count(g => g.tag.StartsWith("Shadow") && g.tag != "Shadow"));
            Area treasure = Cells(ge, "Player1").Single(a => a.tag == "T");
            // Assert.Same checks that player1Treasure's areaI and areaJ index the very Area that
            // holds the player's treasure.
            Assert.Same(treasure, ge.battlefieldArray[ge.player1Treasure.areaI, ge.player1Treasure.areaJ]);
        }
    }

    [Fact]
    public void PlayersMoveTakesTheUnitOneCellAndPassesTheTurn()
    {
        using (Play play = Battle(colour: "blue"))
        {
            GameEngine ge = Deploy(play, "3");
            GameObject three = Runtime.Objects.Single(g => g.tag == "3" && Play.At(g) == Play.At(ge.battlefieldArray[6, 0]));
            // Deploy put the single given 3 into (6, 0); dragging from that cell to (5, 0) moves
            // it one row and hands the turn to Player2.
            play.Do("drag " + Play.At(ge.battlefieldArray[6, 0]) + " " + Play.At(ge.battlefieldArray[5, 0]), "wait 0.1");
            Assert.Equal(new[] { "Empty", "Player1", "3" }, new[] { ge.battlefieldArray[6, 0].state, ge.battlefieldArray[5, 0].state, ge.battlefieldArray[5, 0].tag });
            Assert.Equal(Play.At(ge.battlefieldArray[5, 0]), Play.At(three));
            Assert.Equal("Player2", ge.currentMove);
            Assert.True(Play.Shown(ge.redON) && Play.Shown(ge.blueOFF));
        }
    }

    [Fact]
    public void ComputerMovesOneUnitAfterAPauseAndTheTurnComesBack()
    {
        using (Play play = Battle(difficulty: 3))
        {
            GameEngine ge = Deploy(play, "2");
            List<Area> before = Cells(ge, "Player2").ToList();
            // After 0.2 s the turn is still the computer's and its cells are the same list in the
            // same order, so it has not moved yet.
            play.Do("drag " + Play.At(ge.battlefieldArray[6, 0]) + " " + Play.At(ge.battlefieldArray[5, 0]), "wait 0.2");
            Assert.Equal("Player2", ge.currentMove);
            Assert.Equal(before, Cells(ge, "Player2"));
            play.Do("wait 2");
            Assert.Equal("Player1", ge.currentMove);
            List<Area> after = Cells(ge, "Player2").ToList();
            // Exactly one cell is left and one reached; the two pixel distances divided by the
            // 54-pixel spacing must sum to 1, so the unit took a single straight step to a
            // neighbouring cell.
            Area left = before.Except(after).Single(), arrived = after.Except(before).Single();
            Assert.Equal(1, System.Math.Abs(left.posX - arrived.posX) / 54 + System.Math.Abs(left.posY - arrived.posY) / 54);
            Assert.Contains(Runtime.Objects, g => g.tag == arrived.tag && Play.At(g) == Play.At(arrived));
        }
    }

    [Fact]
    public void ComputerWithNoStepTowardTheTreasureStillMovesAUnit()
    {
        using (Play play = Battle())
        {
            // The player's treasure at (6, 0) beside a full row 6; the computer's one ranked unit
            // below it at (7, 0) can only step away from it, right or down.
            GameEngine ge = Deploy(play, "T", "M", "M", "M", "M", "3", "3", "3");
            Rearrange(ge, ("4", 7, 0));
            play.Do("drag " + Play.At(ge.battlefieldArray[9, 7]) + " " + Play.At(ge.battlefieldArray[8, 7]), "wait 2");
            Assert.Equal("Player1", ge.currentMove);
            // Of the two free neighbours of (7, 0), exactly one must hold the computer's 4 after
            // its move, and no exception may have been printed.
            Assert.Equal("Empty", ge.battlefieldArray[7, 0].state);
            Area arrived = new[] { ge.battlefieldArray[7, 1], ge.battlefieldArray[8, 0] }.Single(a => a.state == "Player2");
            Assert.Contains(Runtime.Objects, g => g.tag == "4" && Play.At(g) == Play.At(arrived));
            Assert.DoesNotContain(play.Output, line => line.StartsWith("exception"));
        }
    }

    [Fact]
    public void ComputerDoesNotStepSidewaysOntoItsOwnUnit()
    {
        // The computer's 5 at (5, 3) goes for the player's 4 past the player's mine below it; the
        // sideways step it then looks at, (5, 2), holds its own mine. The targeted search, which
        // takes that step, runs on most turns, so a few games are played.
        for (int game = 0; game < 4; game++)
            using (Play play = Battle(difficulty: 3))
            {
                // Deploy puts T, 2, 3, M and 4 into (6, 0) to (6, 4), so the player's mine stands
                // at (6, 3) under the computer's 5 and the drag moves the player's 4 from (6, 4)
                // to (6, 5).
                GameEngine ge = Deploy(play, "T", "2", "3", "M", "4");
                Rearrange(ge, ("M", 5, 2), ("5", 5, 3));
                play.Do("drag " + Play.At(ge.battlefieldArray[6, 4]) + " " + Play.At(ge.battlefieldArray[6, 5]), "wait 4");
                Assert.Equal("Player1", ge.currentMove);
                Assert.DoesNotContain(play.Output, line => line.StartsWith("exception"));
            }
    }

    [Fact]
    public void FightRevealsTheDefenderAndTheWinnerTakesTheCell()
    {
        using (Play play = Battle())
        {
            GameEngine ge = Deploy(play, "4");
            GameObject four = Runtime.Objects.Single(g => g.tag == "4" && Play.At(g) == Play.At(ge.battlefieldArray[6, 0]));
            // The array element is replaced, not edited, so (5, 0) becomes a new Area at the same
            // pixels holding a computer 2, which the test keeps as enemy.
            Area enemy = ge.battlefieldArray[5, 0] = new Area(ge.battlefieldArray[5, 0].posX, ge.battlefieldArray[5, 0].posY, "Player2", "2");
            play.Do("drag " + Play.At(ge.battlefieldArray[6, 0]) + " " + Play.At(enemy), "wait 0.5");
            // Half a second after the attack the defender shows as a 2 drawn with blue_2 at that
            // cell, blue being the computer's colour when the player is red.
            Assert.Contains(Runtime.Objects, g => g.tag == "2" && Play.At(g) == Play.At(enemy) && g.GetComponent<SpriteRenderer>().sprite == ge.blue_2);
            play.Do("wait 4");
            // After the fight the 4 holds the cell it attacked, (6, 0) is empty, player2Units is
            // 10, the player's score reads 2, the 2s' counter reads 1/2 and the revealed 2 is
            // gone.
            Assert.Equal(new[] { "Empty", "Player1", "4" }, new[] { ge.battlefieldArray[6, 0].state, enemy.state, enemy.tag });
            Assert.Equal(10, ge.player2Units);
            Assert.Equal("2", ge.scorePlayer1.text);
            Assert.Equal("1/2", ge.left2.text);
            Assert.Equal(Play.At(enemy), Play.At(four));
            Assert.DoesNotContain(Runtime.Objects, g => g.tag == "2" && Play.At(g) == Play.At(enemy));
        }
    }

    [Fact]
    public void TakingTheTreasureShowsVictoryAndTheBannerLeadsToTheMainMenu()
    {
        using (Play play = Battle())
        {
            GameEngine ge = Deploy(play, "1");
            // A fresh Area makes (5, 0) the computer's treasure right in front of the player's 1
            // at (6, 0), so one move takes it.
            Area treasure = ge.battlefieldArray[5, 0] = new Area(ge.battlefieldArray[5, 0].posX, ge.battlefieldArray[5, 0].posY, "Player2", "T");
            play.Do("drag " + Play.At(ge.battlefieldArray[6, 0]) + " " + Play.At(treasure), "wait 3");
            Assert.True(ge.gameEnd);
            Assert.Equal("victory", ge.gameResult);
            Assert.True(Play.Shown(ge.victoryBannerOFF) && ge.victoryBannerOFF.collider2D.enabled);
            Assert.False(Play.Shown(ge.defeatBannerOFF));
            Assert.Contains("sound: victory", play.Output);
            // The music source is disabled and the upper menu tab no longer takes touches, while
            // the victory banner's collider is on, so tapping it loads MainMenu with no wait.
            Assert.False(play.Object("Music").GetComponent<AudioSource>().enabled);
            Assert.False(play.Find<UpperMenu>().upperMenuTab.collider2D.enabled);
            play.Tap(ge.victoryBannerOFF);
            Assert.Equal("MainMenu", Runtime.LoadedLevel);
        }
    }
}
