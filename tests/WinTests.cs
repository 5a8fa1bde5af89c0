/*
 * Plays one night to 6 AM and follows the win screen: the sign, then the counted points, then the
 * menu, with the sound chosen by the point total.
 */
using Xunit;

public class WinTests
{
    [Fact]
    public void SixAMShowsTheSignThenCountsThePointsThenLoadsTheMenu()
    {
        Play.Start();
        Play.Level(8, 20);
        string sixAM = Play.Type("go", "wait 359.5");
        Assert.Contains("scene 2", sixAM);
        Assert.Contains("played _1000\n", sixAM);
        Play.Type("wait 3.5");
        Assert.Equal("", Play.Shows("AM"));
        Assert.Null(Play.Shows("Points"));
        Play.Type("wait 1");
        Assert.Null(Play.Shows("AM"));
        Assert.Equal("", Play.Shows("PointsText"));
        // Midway, the displayed points lie strictly between 0 and 1000 and are a multiple of 10.
        int counted = int.Parse(Play.Shows("Points").Split('"')[1]);
        Assert.True(counted > 0 && counted < 1000 && counted % 10 == 0);
        Play.Type("wait 4");
        Assert.Equal("\"1000\" white", Play.Shows("Points"));
        // The menu loads between 17.5 and 18.5 seconds after 359.5.
        Assert.DoesNotContain("scene 0", Play.Type("wait 9"));
        Assert.Contains("scene 0", Play.Type("wait 1"));
    }

    [Theory]
    [InlineData(new[] { 8, 9 }, "_2000")]
    [InlineData(new[] { 8, 9, 1 }, "_3000_6000")]
    public void SixAMSoundFollowsThePointsBand(int[] threats, string sound)
    {
        Play.Start();
        foreach (int threat in threats)
        {
            Play.Level(threat, 20);
        }
        // 2000 points play "_2000" and 3000 play "_3000_6000".
        Assert.Contains("played " + sound + "\n", Play.Type("go", "wait 360"));
    }
}
