/*
 * Drives the menu scene through Play: each test resets the static fields and the high-score file
 * with Play.Start, types commands, and reads what named objects show as quoted text and colour, or
 * null when out of view. The point totals here are all consistent with 50 points per threat level,
 * which lets each display be checked by arithmetic.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Colour of a counter or portrait whose level is 0: white at 0.4 alpha.
    /// </summary>
    const string Dimmed = "(255, 255, 255, 0.4)";

    [Fact]
    public void LevelsShowOnCountersAndMakeThePoints()
    {
        Play.Start();
        // Threat 1 at 1 and threat 2 at 1 after its round trip make two levels, so 2 × 50 = 100
        // points; untouched threats such as 9 stay dimmed.
        Play.Type("up 1", "up 2", "up 2", "down 2");
        Assert.Equal("\"1\" white", Play.Shows("counter1"));
        Assert.Equal("white", Play.Shows("Freddy"));
        Assert.Equal("\"1\" white", Play.Shows("counter2"));
        Assert.Equal("\"0\" " + Dimmed, Play.Shows("counter9"));
        Assert.Equal(Dimmed, Play.Shows("Fredbear"));
        Assert.Equal("\"100\" white", Play.Shows("pointValueDisplay"));
    }

    [Fact]
    public void LevelsStayWithin0To20AndOnlyThreats1To9Change()
    {
        Play.Start();
        // Lowering at 0 leaves 0, and 10 and 0 name no threat, so nothing changes and the points
        // stay 0.
        Play.Type("down 1", "up 10", "down 0");
        Assert.Equal("\"0\" " + Dimmed, Play.Shows("counter1"));
        Assert.Equal("\"0\" white", Play.Shows("pointValueDisplay"));
        // The extra raise at 20 is capped, so 9 × 20 × 50 = 9000.
        Play.Type("all 20", "up 9", "down 10");
        Assert.Equal("\"20\" white", Play.Shows("counter9"));
        Assert.Equal("\"9000\" white", Play.Shows("pointValueDisplay"));
    }

    [Fact]
    public void SetAllSetsTheNineLevels()
    {
        Play.Start();
        Play.Type("all 3");
        Assert.Equal("\"3\" white", Play.Shows("counter5"));
        Assert.Equal("\"1350\" white", Play.Shows("pointValueDisplay"));
    }

    [Fact]
    public void EffectsFlipBetweenHighAndLow()
    {
        Play.Start();
        Assert.Equal("\"High\" white", Play.Shows("VE"));
        Play.Type("effects");
        Assert.Equal("\"Low\" white", Play.Shows("VE"));
        Play.Type("effects");
        Assert.Equal("\"High\" white", Play.Shows("VE"));
    }

    [Fact]
    public void WonPointsBecomeTheHighScoreAndOutliveARestart()
    {
        Play.Start();
        Play.Level(8, 20);
        // Threat 8 at 20 is worth 1000; 360 seconds end the night and the 25 after it reach the
        // menu again.
        Play.Type("go", "wait 360", "wait 25");
        Assert.Equal("\"1000\" white", Play.Shows("hSDisplay"));
        Play.Type("all 20");
        Assert.Equal("\"1000\" white", Play.Shows("hSDisplay"));
        // The score must come back from the written file, since Start resets every static field.
        Play.Start(File.ReadAllText(PlayerPrefs.path));
        Assert.Equal("\"1000\" white", Play.Shows("hSDisplay"));
    }

    [Fact]
    public void WonPointsBelowTheHighScoreLeaveIt()
    {
        Play.Start("highscore=2000");
        Play.Level(8, 20);
        Play.Type("go", "wait 360", "wait 25");
        Assert.Equal("\"2000\" white", Play.Shows("hSDisplay"));
    }

    [Theory]
    [InlineData("highscore=4999", "black", "", null)]
    [InlineData("highscore=5000", "yellow", null, null)]
    [InlineData("highscore=7500", null, null, "white")]
    public void HighScoreGivesItsAward(string prefs, string award1, string award1Child, string award2)
    {
        Play.Start(prefs);
        // Below 5000 award1 is black with Locked shown; at 5000 it is yellow with Locked hidden;
        // at 7500 award1 leaves view and award2 shows.
        Assert.Equal(award1, Play.Shows("award1"));
        Assert.Equal(award1Child, Play.Shows("award1/Locked"));
        Assert.Equal(award2, Play.Shows("award2"));
    }

    [Fact]
    public void RedbearNeedsFreddyGoldenFreddyAndFredbearAt6()
    {
        Play.Start();
        Play.Level(1, 6);
        Play.Level(5, 6);
        Play.Level(9, 5);
        Assert.Null(Play.Shows("Redbear666"));
        Assert.Contains("played music stopped", Play.Type("up 9"));
        Assert.NotNull(Play.Shows("Redbear666"));
    }
}
