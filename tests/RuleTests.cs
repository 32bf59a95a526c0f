/*
 * Stages fights and layouts inside running games and checks the GameEngine fields that result.
 * Each test opens its own Play, reaches into ge.battlefieldArray directly to set up a cell, then
 * drives input through Play's typed drag, tap and wait commands so the engine reacts as it would
 * to the host. Because every Play shares the static Runtime, and the assembly attribute turns off
 * parallel runs, the tests run one at a time. Board positions are read back through Where, which
 * scans the full 10 by 8 array.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the battle jobs rest on: fight outcomes, turn passing, the computer's layout and the
// random layout.
public class RuleTests
{
    /// <summary>
    /// Each row pits an attacker rank against a defender. The winner's side keeps 11 units and the
    /// loser's drops to 10, a tie removes both, and a mine ("M") empties its cell while costing the
    /// attacker its unit.
    /// </summary>
    [Theory]
    [InlineData("1", "6", "Player1", 11, 10)]
    [InlineData("3", "5", "Player2", 10, 11)]
    [InlineData("4", "4", "Empty", 10, 10)]
    [InlineData("5", "M", "Empty", 10, 11)]
    public void FightOutcomeFollowsTheRanks(string attacker, string defender, string cellAfter, int playerUnits, int computerUnits)
    {
        using (Play play = BattleTests.Battle())
        {
            GameEngine ge = BattleTests.Deploy(play, attacker);
            // Replaces the cell in front of the dragged unit at [6,0] with a Player2 cell of the
            // chosen rank, keeping its screen position so the drag lands on it.
            Area target = ge.battlefieldArray[5, 0] = new Area(ge.battlefieldArray[5, 0].posX, ge.battlefieldArray[5, 0].posY, "Player2", defender);
            play.Do("drag " + Play.At(ge.battlefieldArray[6, 0]) + " " + Play.At(target), "wait 3.1");
            Assert.Equal("Empty", ge.battlefieldArray[6, 0].state);
            Assert.Equal(cellAfter, target.state);
            Assert.Equal(new[] { playerUnits, computerUnits }, new[] { ge.player1Units, ge.player2Units });
            Assert.Equal("Player2", ge.currentMove);
            // The electrical shock sound is expected exactly when the defender is a mine.
            Assert.Equal(defender == "M", play.Output.Contains("sound: electricalShock"));
        }
    }

    [Fact]
    public void LosingTheLastRankedUnitIsDefeatAndSilentWithoutMusic()
    {
        using (Play play = new Play("SinglePlayer", ("music", 0)))
        {
            GameEngine ge = BattleTests.Deploy(play, "2");
            // Forcing the count to 1 makes losing this "2" against "5" fight the loss of the last
            // ranked unit.
            ge.player1Units = 1;
            Area target = ge.battlefieldArray[5, 0] = new Area(ge.battlefieldArray[5, 0].posX, ge.battlefieldArray[5, 0].posY, "Player2", "5");
            play.Do("drag " + Play.At(ge.battlefieldArray[6, 0]) + " " + Play.At(target), "wait 3");
            Assert.Equal("defeat", ge.gameResult);
            Assert.True(Play.Shown(ge.defeatBannerOFF));
            // Music is switched off through the saved "music" option, so no defeat sound line may
            // be printed.
            Assert.DoesNotContain(play.Output, line => line.StartsWith("sound: defeat"));
            play.Tap(ge.defeatBannerOFF);
            Assert.Equal("MainMenu", Runtime.LoadedLevel);
        }
    }

    [Fact]
    public void DroppingAUnitBackOnItsCellKeepsTheTurn()
    {
        using (Play play = BattleTests.Battle())
        {
            GameEngine ge = BattleTests.Deploy(play, "4");
            Area cell = ge.battlefieldArray[6, 0];
            // The drop point is 10 pixels off the unit's own cell, so the unit goes back where it
            // was, the turn stays with Player1 and [5,0] stays empty.
            play.Do("drag " + cell.posX + " " + cell.posY + " " + (cell.posX + 10) + " " + (cell.posY + 10), "wait 1");
            Assert.Equal("Player1", ge.currentMove);
            Assert.Equal(new[] { "Player1", "Empty" }, new[] { cell.state, ge.battlefieldArray[5, 0].state });
        }
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void ComputerLaysItsArmyOutByTheDifficultysRules(int difficulty)
    {
        using (Play play = BattleTests.Battle(difficulty: difficulty))
        {
            // Each reload builds a new random layout and a new GameEngine, which is why the engine
            // is looked up again on every pass.
            for (int layout = 0; layout < 10; layout++)
            {
                Runtime.LoadLevel("SinglePlayer");
                play.Do("wait 0.1");
                GameEngine ge = play.Find<GameEngine>();
                Area[,] board = ge.battlefieldArray;
                List<(int i, int j)> computer = Where(board, a => a.state == "Player2");
                Assert.Equal(16, computer.Count);
                Assert.All(computer, c => Assert.InRange(c.i, 0, 3));
                (int ti, int tj) = computer.Single(c => board[c.i, c.j].tag == "T");
                // Easy difficulty allows the treasure in row 0, or in row 1 outside columns 1 and
                // 6. Harder levels want it in row 0 with a mine directly in front. The ring check
                // below skips offsets outside rows 0–3 and columns 0–7, so a treasure at [0,0]
                // checks only five cells.
                if (difficulty == 1) Assert.True(ti == 0 || (ti == 1 && tj != 1 && tj != 6));
                else Assert.True(ti == 0 && board[1, tj].tag == "M");
                // Both guard rings around the treasure are filled.
                foreach ((int di, int dj) in new[] { (0, -1), (0, 1), (1, 0), (-1, 0), (0, -2), (0, 2), (1, 1), (1, -1), (-1, 1), (-1, -1), (2, 0) })
                    if (ti + di >= 0 && ti + di <= 3 && tj + dj >= 0 && tj + dj <= 7) Assert.Equal("Player2", board[ti + di, tj + dj].state);
                // The two rank-1 units must not touch, not even diagonally.
                List<(int i, int j)> ones = computer.Where(c => board[c.i, c.j].tag == "1").ToList();
                Assert.Equal(2, ones.Count);
                Assert.False(System.Math.Abs(ones[0].i - ones[1].i) <= 1 && System.Math.Abs(ones[0].j - ones[1].j) <= 1);
            }
        }
    }

    /// <summary>
    /// The random button fills rows 6–9 with all 22 units. The expected counts per tag (1 T, 2 of
    /// "1", 3 of "2", 5 of "3", 3 of "4", 2 of "5", 1 of "6", 5 M) add up to 22.
    /// </summary>
    [Fact]
    public void RandomLayoutKeepsTheTreasureBackAndTheMinesApart()
    {
        using (Play play = BattleTests.Battle(size: 1))
        {
            GameEngine ge = play.Find<GameEngine>();
            for (int layout = 0; layout < 20; layout++)
            {
                play.Tap(play.Find<UpperUnits>().randomButtonOFF);
                List<(int i, int j)> player = Where(ge.battlefieldArray, a => a.state == "Player1");
                Assert.Equal(22, player.Count);
                Assert.All(player, c => Assert.InRange(c.i, 6, 9));
                Assert.Equal(new[] { 1, 2, 3, 5, 3, 2, 1, 5 }, new[] { "T", "1", "2", "3", "4", "5", "6", "M" }
                    .Select(t => player.Count(c => ge.battlefieldArray[c.i, c.j].tag == t)));
                (int ti, int tj) = player.Single(c => ge.battlefieldArray[c.i, c.j].tag == "T");
                Assert.InRange(ti, 7, 9);
                List<(int i, int j)> mines = player.Where(c => ge.battlefieldArray[c.i, c.j].tag == "M").ToList();
                // No mine may sit diagonally next to the treasure on the row below it, and no two
                // mines may touch diagonally.
                Assert.DoesNotContain(mines, m => m.i == ti + 1 && System.Math.Abs(m.j - tj) == 1);
                Assert.DoesNotContain(mines, m => mines.Any(n => System.Math.Abs(m.i - n.i) == 1 && System.Math.Abs(m.j - n.j) == 1));
                // Every one of the 22 draggable unit objects must have moved to world positions
                // below y 0.
                Assert.Equal(22, Runtime.Objects.Count(g => g.GetComponent<DragPlayer>() && g.transform.position.y < 0));
            }
        }
    }

    /// <summary>
    /// Returns the [row, column] indices of matching cells in row-major order, or an empty list
    /// when none match.
    /// </summary>
    static List<(int i, int j)> Where(Area[,] board, System.Func<Area, bool> test)
    {
        List<(int, int)> cells = new List<(int, int)>();
        for (int i = 0; i < 10; i++)
            for (int j = 0; j < 8; j++)
                if (test(board[i, j])) cells.Add((i, j));
        return cells;
    }
}
