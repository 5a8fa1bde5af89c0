/*
 * "go" loads scene 1 with main kept, and camera 7 shows the vent map.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void GoPlaysTheNightFromTheMenuAndKeepsMain()
    {
        Play.Start();
        Assert.Contains("scene 1", Play.Type("go"));
        Assert.NotNull(Play.Shows("main"));
        Assert.Contains("tablet/cam7 shown", Play.Type("tablet", "cam 7"));
        Play.Type("wait 59");
        Assert.Equal("\"01:00\" white", Play.Shows("TimeDisplay"));
        Assert.NotNull(Play.Shows("tablet/VentMap"));
    }
}
