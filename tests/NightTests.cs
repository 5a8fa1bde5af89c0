using Xunit;

public class NightTests
{
    [Fact]
    public void NightAfterAWinStartsAt0001WithTheTabletDownAndNothingOn()
    {
        Play.Start();
        Play.Type("go", "wait 330", "tablet", "heater", "wait 40");
        Assert.Contains("scene 0", Play.Type("wait 30"));
        Play.Type("go");
        Assert.Equal("\"00:01\" white", Play.Shows("TimeDisplay"));
        Play.Type("wait 2");
        Assert.Equal("slider 100", Play.Shows("PowerDisplay"));
        Play.Type("tablet");
        Assert.NotNull(Play.Shows("tablet"));
    }
}
