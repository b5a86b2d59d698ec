/*
 * xUnit tests drive the game only through Program.Run's typed commands and read the results back
 * by parsing Show's board rows and button lines. Every test starts from a fresh Build made in the
 * constructor. Helpers turn the board into 1-based (x, y) live cells, paint cells, and advance one
 * generation from paused. The assertions cover Conway's rules, the four buttons, button placement
 * after a resize, and a two-button press on one cell.
 */
using UnityEngine;
using Xunit;

// The stand-in holds one scene, so these tests share one class and run one at a time.
public class GameTests
{
    public GameTests() => Program.Build();

    static string[] Show() => Program.Run("show").Split('\n');

    /// <summary>
    /// Label lines contain other characters, so only board rows pass this filter.
    /// </summary>
    static string[] Board() => Show().Where(row => row.All(c => c == '.' || c == '#')).ToArray();

    /// <summary>
    /// Single throws unless exactly one line starts with that button name.
    /// </summary>
    static string Label(string button) => Show().Single(row => row.StartsWith(button + " ")).Split(":   ")[1];

    // The live cells as the board shows them, counted from 1 at the bottom left.
    static (int, int)[] Alive()
    {
        var rows = Board();
        // Rows print top first, so y=1 reads the last row. Looping x before y sorts cells by x and
        // then y, which is the order the expected arrays use.
        return (from x in Enumerable.Range(1, rows[0].Length)
                from y in Enumerable.Range(1, rows.Length)
                where rows[rows.Length - y][x - 1] == '#'
                select (x, y)).ToArray();
    }

    static void Run(params string[] lines)
    {
        // A rejected command returns a message, which fails the test here.
        foreach (var line in lines)
            Assert.Equal("", Program.Run(line));
    }

    static void Paint(params (int x, int y)[] cells)
    {
        foreach (var (x, y) in cells)
            Run($"paint {x} {y}");
    }

    // One generation from paused: the first step comes on the fourth frame of 10 ms after play.
    static void Step() => Run("click PausePlay", "wait 30", "click PausePlay");

    [Fact]
    public void StartsWithAnEmptyPausedBoard()
    {
        Assert.Equal(Enumerable.Repeat(new string('.', 30), 30), Board());
        Assert.Equal(new[] { "Paused", "30ms", "30x30" }, new[] { "PausePlay", "Speed", "Size" }.Select(Label));
    }

    [Fact]
    public void PaintingWorksOnlyWhilePaused()
    {
        Paint((3, 4), (5, 6));
        Run("erase 5 6");
        Assert.Equal(new[] { (3, 4) }, Alive());
        // After play, painting and erasing change nothing.
        Run("click PausePlay", "paint 10 10", "erase 3 4");
        Assert.Equal(new[] { (3, 4) }, Alive());
    }

    [Fact]
    public void PausePlayLabelFollowsTheGame()
    {
        Run("click PausePlay");
        Assert.Equal("Playing", Label("PausePlay"));
        Run("click PausePlay");
        Assert.Equal("Paused", Label("PausePlay"));
        // Switching size while playing leaves the game paused.
        Run("click PausePlay", "click Size");
        Assert.Equal("Paused", Label("PausePlay"));
    }

    [Fact]
    public void GenerationsFlipABlinkerAndMoveAGlider()
    {
        Paint((10, 10), (11, 10), (12, 10));
        Step();
        Assert.Equal(new[] { (11, 9), (11, 10), (11, 11) }, Alive());
        Run("click Clear");
        // After four generations the glider has moved one cell right and one down: (2,20) becomes
        // (3,19), and (1,18) becomes (2,17).
        Paint((2, 20), (3, 19), (1, 18), (2, 18), (3, 18));
        for (int i = 0; i < 4; i++)
            Step();
        Assert.Equal(new[] { (2, 17), (3, 17), (3, 19), (4, 17), (4, 18) }, Alive());
    }

    [Fact]
    public void SpeedSwitchesTheStepBetween30And200Ms()
    {
        Paint((10, 10), (11, 10), (12, 10));
        // Five frames (50 ms) after play, the 200 ms step has not come yet, so the blinker is
        // still flat. Seventeen more frames pass 200 ms, and the blinker flips to stand upright.
        Run("click Speed", "click PausePlay", "wait 40");
        Assert.Equal("200ms", Label("Speed"));
        Assert.Equal(3, Alive().Count(cell => cell.Item2 == 10));
        Run("wait 170");
        Assert.Equal(1, Alive().Count(cell => cell.Item2 == 10));
        Run("click Speed");
        Assert.Equal("30ms", Label("Speed"));
    }

    [Fact]
    public void SizeSwitchesBoardsEmptyAndPaused()
    {
        Paint((1, 1));
        Run("click PausePlay", "click Size");
        Assert.Equal(Enumerable.Repeat(new string('.', 80), 50), Board());
        Assert.Equal("50x80", Label("Size"));
        Assert.True(GameObject.Find("GameManager").GetComponent<StartUpScript>().isPaused);
        Run("click Size");
        Assert.Equal(Enumerable.Repeat(new string('.', 30), 30), Board());
        Assert.Equal("30x30", Label("Size"));
    }

    [Fact]
    public void ClearEmptiesTheBoardAndKeepsItsSize()
    {
        Run("click Size");
        // (80, 50) exists only on the larger board.
        Paint((80, 50), (1, 1));
        Run("click Clear");
        Assert.Equal(Enumerable.Repeat(new string('.', 80), 50), Board());
    }

    [Fact]
    public void ButtonsStayAtTheBottomCornersAfterAResize()
    {
        Run("resize 1000 700");
        // Skip(30) passes over the 30 board rows. The expected positions sit 50 inside a 1000 by
        // 700 screen centred at zero: 500 − 50 = 450 and 350 − 50 = 300.
        Assert.Equal(new[] { "PausePlay at -450,-300", "Speed at 350,-300", "Size at 450,-300", "Clear at -350,-300" },
            Show().Skip(30).Select(row => row.Split(':')[0]));
    }

    [Fact]
    public void CheckAppliesConwaysRulesWithDeadCellsPastTheEdge()
    {
        // A block in the corner, a lone cell, and a plus whose centre has four neighbours.
        Paint((1, 1), (2, 1), (1, 2), (2, 2), (10, 10), (20, 20), (19, 20), (21, 20), (20, 19), (20, 21));
        Step();
        // The corner block keeps its three neighbours each and the lone cell dies. The plus loses
        // its centre and grows into a ring, with no births past the edge.
        Assert.Equal(new[] { (1, 1), (1, 2), (2, 1), (2, 2), (19, 19), (19, 20), (19, 21), (20, 19), (20, 21), (21, 19), (21, 20), (21, 21) },
            Alive());
    }

    [Fact]
    public void HoldingBothMouseButtonsLeavesACellDead()
    {
        Paint((5, 5));
        // Frame is called directly, so both buttons are held over the cell for a single frame.
        Engine.hover = GameObject.Find("GameManager").GetComponent<StartUpScript>().cubes[5, 5];
        Input.held[0] = Input.held[1] = true;
        Engine.Frame();
        Assert.Empty(Alive());
    }
}
