/*
 * Raises one threat at a time in the menu and plays the night to check that its counter works and
 * that ignoring it ends in a jumpscare. Play.Level sets the threat, and the waits place each test
 * at the moments the threat arrives, is sent back, and returns. Each attack is checked the same
 * way by AssertAttack.
 */
using Xunit;

public class ThreatTests
{
    /// <summary>
    /// Waits up to the given seconds for that threat's jumpscare, then checks all that it does.
    /// </summary>
    static void AssertAttack(string threat, float within)
    {
        // Collects the output of every wait, so a sound that plays before the jumpscare appears
        // still counts.
        string seen = "";
        // Stops polling as soon as the jumpscare is in view; if the time runs out first, the next
        // check fails.
        for (float waited = 0; waited < within && Play.Shows(threat + "/Jumpscare") == null; waited += 0.1f)
        {
            seen += Play.Type("wait 0.1");
        }
        Assert.Equal("", Play.Shows(threat + "/Jumpscare"));
        // During an attack the screen goes black and the tablet and its button leave view.
        Assert.Equal("", Play.Shows("PitchBlack"));
        Assert.Null(Play.Shows("tablet"));
        Assert.Null(Play.Shows("TabletButton"));
        // Two more seconds give the sound time to play and the menu (scene 0) time to load.
        seen += Play.Type("wait 2");
        Assert.Contains("played " + threat + "/JumpscareSound", seen);
        Assert.Contains("scene 0", seen);
    }

    [Fact]
    public void FreddyLeavesHisDoorsLightAndElseAttacksAtTheTablet()
    {
        Play.Start();
        Play.Level(1, 2);
        Play.Type("go", "wait 113");
        // Freddy comes to either door, so the side is read from his x position, 275 or -275.
        string door = Play.Shows("Freddy").StartsWith("at (275") ? "right" : "left";
        Assert.StartsWith("at (" + (door == "right" ? "" : "-") + "275, 40, -275)", Play.Shows("Freddy"));
        // Lighting his door for 1.5 seconds plays his sound and sends him away to x = -1000.
        Assert.Contains("played Freddy\n", Play.Type(door, "wait 1.5"));
        Assert.StartsWith("at (-1000", Play.Shows("Freddy"));
        // While he is away, raising the tablet for five seconds causes no attack.
        Assert.DoesNotContain("scene 0", Play.Type("tablet", "wait 5", "tablet"));
        Play.Type("wait 112");
        Assert.DoesNotContain("at (-1000", Play.Shows("Freddy"));
        // Once he is back, raising the tablet brings the attack.
        Play.Type("tablet");
        AssertAttack("Freddy", 4);
    }

    [Fact]
    public void BonnieGoesBackWhenTheDoorShutsIn2SecondsAndElseAttacks()
    {
        Play.Start();
        Play.Level(2, 1);
        Play.Type("go", "tablet");
        // Within 121 seconds Bonnie plays his sound, and five seconds later he is in view.
        Assert.Contains("played Bonnie\n", Play.Type("wait 121"));
        Play.Type("wait 5");
        Assert.Equal("", Play.Shows("Bonnie"));
        // Shutting the front door with 2.5 seconds to spare sends him to (0, 1000, 2000); left
        // open on his return, it lets him attack.
        Play.Type("door", "wait 2.5");
        Assert.Equal("", Play.Shows("FrontDoor"));
        Assert.Equal("at (0, 1000, 2000)", Play.Shows("Bonnie"));
        Play.Type("wait 126");
        Assert.Equal("", Play.Shows("Bonnie"));
        AssertAttack("Bonnie", 6);
    }

    [Fact]
    public void WolfGoesBackForALureAtTheDoorAndElseForcesIt()
    {
        Play.Start();
        Play.Level(3, 4);
        Play.Type("go", "wait 76");
        Assert.Equal("at (62.5, 50, -135)", Play.Shows("Wolf"));
        // A lure on camera 3 draws the Wolf from the door to that camera within 2.5 seconds.
        Play.Type("tablet", "cam 3", "audio", "wait 2.5");
        Assert.Equal("at (0, 1000, 1000)", Play.Shows("Wolf"));
        Assert.Equal("", Play.Shows("tablet/cam3/Wolf"));
        // Back at the door, he is held by it for 38 more seconds; after that the door leaves view
        // and the attack follows.
        Play.Type("wait 40", "tablet", "wait 75");
        Assert.Equal("", Play.Shows("FrontDoor"));
        Assert.Equal("at (62.5, 50, -135)", Play.Shows("Wolf"));
        Play.Type("wait 38");
        Assert.Null(Play.Shows("FrontDoor"));
        AssertAttack("Wolf", 5);
    }

    [Fact]
    public void FoxyGoesBackForTheHeaterAtTheLastStepAndElseAttacks()
    {
        Play.Start();
        Play.Level(4, 2);
        Play.Type("go", "tablet", "cam 7");
        Assert.Equal("", Play.Shows("tablet/VentMap/Foxy1"));
        // After 151 seconds Foxy reaches the fourth vent step; switching the heater on there sends
        // him back to the first.
        Play.Type("wait 151");
        Assert.Equal("", Play.Shows("tablet/VentMap/Foxy4"));
        Assert.Contains("played Foxy\n", Play.Type("heater", "off"));
        Assert.Equal("", Play.Shows("tablet/VentMap/Foxy1"));
        // Left alone for 160 seconds, he reaches the fourth step again and attacks within 14.
        Play.Type("wait 160");
        Assert.Equal("", Play.Shows("tablet/VentMap/Foxy4"));
        AssertAttack("Foxy", 14);
    }

    [Fact]
    public void GoldenFreddyGoesBackForATabletRaisedIn2SecondsAndElseAttacksAtTheNext()
    {
        Play.Start();
        Play.Level(5, 2);
        // At about 51 seconds he appears once the tablet is lowered, and raising it within 0.1
        // seconds sends him away.
        Play.Type("go", "wait 51", "tablet", "tablet", "wait 0.1");
        Assert.Equal("at (-90, -42.5, -225)", Play.Shows("GoldenFreddy"));
        Play.Type("tablet", "wait 0.1");
        Assert.Equal("at (0, 1000, 1000)", Play.Shows("GoldenFreddy"));
        // On his next visit the tablet stays down, so he leaves after five seconds without
        // attacking, and then attacks at the next raise.
        Assert.DoesNotContain("scene 0", Play.Type("tablet", "wait 53", "tablet", "tablet", "wait 0.1"));
        Assert.Equal("at (-90, -42.5, -225)", Play.Shows("GoldenFreddy"));
        Play.Type("wait 5");
        Assert.Equal("at (0, 1000, 1000)", Play.Shows("GoldenFreddy"));
        Assert.Null(Play.Shows("GoldenFreddy/Jumpscare"));
        Play.Type("tablet");
        AssertAttack("GoldenFreddy", 4);
    }

    [Fact]
    public void BalloonBoyGoesBackForTheHeaterAtTheLastStepAndElseAttacks()
    {
        Play.Start();
        Play.Level(6, 3);
        // After 150.5 seconds Balloon Boy is at step 7 of the vent map; switching the heater on
        // sends him back to step 1.
        Play.Type("go", "wait 150.5", "tablet", "cam 7");
        Assert.Equal("", Play.Shows("tablet/VentMap/BalloonBoy7"));
        Assert.Contains("played BalloonBoy\n", Play.Type("heater", "off"));
        Assert.Equal("", Play.Shows("tablet/VentMap/BalloonBoy1"));
        Play.Type("wait 153");
        Assert.Equal("", Play.Shows("tablet/VentMap/BalloonBoy7"));
        AssertAttack("BalloonBoy", 7);
    }

    [Fact]
    public void ChicaWaitsForTheMusicBoxToRunOutAndTheFlashlightToShow()
    {
        Play.Start();
        Play.Level(7, 10);
        // Chica stays hidden while the music box is charged or while the tablet is up.
        Play.Type("go", "tablet", "cam 6", "wait 40", "musicbox", "tablet", "wait 10");
        Assert.Equal("at (-1000, -1000, -1000)", Play.Shows("Chica"));
        Play.Type("tablet", "wait 40");
        Assert.Equal("at (-1000, -1000, -1000)", Play.Shows("Chica"));
        // 0.1 seconds after lowering the tablet, which brings the flashlight into view, she
        // appears at (0, 50, -50).
        Play.Type("tablet", "wait 0.1");
        Assert.Equal("at (0, 50, -50)", Play.Shows("Chica"));
        AssertAttack("Chica", 4);
    }

    [Fact]
    public void MangleWakesOnlyWithTheGeneratorAndDistracts()
    {
        Play.Start();
        Play.Level(8, 20);
        // Without the generator, Mangle stays away; with it running she appears as soon as the
        // tablet is lowered.
        Play.Type("go", "tablet", "wait 15", "tablet");
        Assert.Equal("at (1000, 1000, 1000)", Play.Shows("Mangle"));
        Play.Type("tablet", "generator", "wait 10.5");
        Assert.Equal("at (1000, 1000, 1000)", Play.Shows("Mangle"));
        Play.Type("tablet", "wait 0.1");
        Assert.Equal("at (50, 50, -105)", Play.Shows("Mangle"));
        Assert.Null(Play.Shows("Mangle/Distraction"));
        // Five seconds later she leaves and her distraction stays in view; no attack follows.
        Play.Type("wait 5");
        Assert.Equal("", Play.Shows("Mangle/Distraction"));
        Assert.Equal("at (1000, 1000, 1000)", Play.Shows("Mangle"));
    }

    [Fact]
    public void FredbearHeatsOnlyWhileTheHeaterRunsThenAttacks()
    {
        Play.Start();
        Play.Level(9, 20);
        // Fredbear's animation does not play during 3.5 seconds of heater use or 10 seconds with
        // it off; 1.5 more seconds of heater set it off.
        Play.Type("go", "tablet", "heater", "wait 3.5", "off", "wait 10");
        Assert.Equal("at (-1000, -1000, 1000)", Play.Shows("Fredbear"));
        Assert.Contains("played Fredbear animation", Play.Type("heater", "wait 1.5"));
        Assert.Equal("at (100, 50, -265)", Play.Shows("Fredbear"));
        AssertAttack("Fredbear", 7);
    }
}
