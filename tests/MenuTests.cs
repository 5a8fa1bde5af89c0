using Xunit;

public class MenuTests
{
    [Fact]
    public void HighScoreFrom5000To7499TurnsTheFirstAwardYellowAndHidesItsChild()
    {
        Play.Start("highscore=6000");
        Assert.Equal("\"6000\" white", Play.Shows("hSDisplay"));
        Assert.Equal("yellow", Play.Shows("award1"));
        Assert.Null(Play.Shows("award1/Locked"));
        Assert.Null(Play.Shows("award2"));
    }
}
