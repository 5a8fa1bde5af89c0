/*
 * Plays the night scene after "go" and checks its clock, power, tablet, cameras, tools, lights,
 * ventilation, view and the return after a win. Each test starts from Play.Start, so the statics
 * and power begin fresh. Time passes only through "wait" commands, which lets the tests line
 * events up to exact seconds.
 */
using Xunit;

public class NightTests
{
    [Fact]
    public void ClockShowsAMinuteEachSecondAndLoads6AMAt0600()
    {
        // The clock reads one minute past the elapsed whole seconds: 0 s shows 00:01, 1.5 s shows
        // 00:02, and 59 s shows 01:00.
        Play.Start();
        Play.Type("go");
        Assert.Equal("\"00:01\" white", Play.Shows("TimeDisplay"));
        Play.Type("wait 1.5");
        Assert.Equal("\"00:02\" white", Play.Shows("TimeDisplay"));
        // 358.5 seconds in, the clock reads 05:59; one more second reaches minute 360, and 06:00
        // loads scene 2 instead of being shown.
        Play.Type("wait 357");
        Assert.Equal("\"05:59\" white", Play.Shows("TimeDisplay"));
        Assert.Contains("scene 2", Play.Type("wait 1"));
    }

    [Fact]
    public void PowerDrainsForWhatDrawsItUntilTheTabletIsGone()
    {
        Play.Start();
        // Flashlight, tablet and heater together take 10 points in 10 seconds.
        Play.Type("go", "wait 0.5", "flashlight on", "tablet", "heater", "wait 10");
        Assert.Equal("slider 90", Play.Shows("PowerDisplay"));
        Play.Type("generator", "wait 4");
        Assert.Equal("slider 89", Play.Shows("PowerDisplay"));
        Assert.Equal("\"89%\" white", Play.Shows("PowerTextDisplay"));
        // Once power reaches 0, the heater is switched off and the tablet and its button leave
        // view, so typing "tablet" finds no button.
        Play.Type("heater", "wait 90");
        Assert.Equal("slider 0", Play.Shows("PowerDisplay"));
        Assert.False(Cameras.heaterIsOn);
        Assert.Null(Play.Shows("tablet"));
        Assert.Null(Play.Shows("TabletButton"));
        Assert.StartsWith("no button", Play.Type("tablet"));
    }

    [Fact]
    public void GeneratorSavesNothingWhenNothingDraws()
    {
        Play.Start();
        // The generator is left running with the tablet lowered and nothing drawing, yet power
        // stays at 100 instead of rising or falling.
        Play.Type("go", "tablet", "generator", "tablet", "wait 5");
        Assert.Equal("slider 100", Play.Shows("PowerDisplay"));
    }

    [Fact]
    public void TabletRisesWithItsToolsAndLowersAgain()
    {
        Play.Start();
        Play.Type("go");
        Assert.Contains("played tablet\n", Play.Type("tablet"));
        Assert.Equal("", Play.Shows("tablet/cam0"));
        Assert.NotNull(Play.Shows("tablet/Heater"));
        Assert.NotNull(Play.Shows("tablet/OngoingStatic"));
        Assert.Equal("", Play.Shows("TabletButton/Down"));
        // Raising the tablet brings the reset button to (0, -200, 0); lowering it sends the button
        // to (10000, 10000, 0) and brings the flashlight back into view.
        Assert.StartsWith("at (0, -200, 0)", Play.Shows("ResetButton"));
        Assert.Null(Play.Shows("Flashlight"));
        Assert.Contains("played tablet/TabletClosed", Play.Type("tablet"));
        Assert.Null(Play.Shows("tablet"));
        Assert.Equal("", Play.Shows("Flashlight"));
        Assert.StartsWith("at (10000, 10000, 0)", Play.Shows("ResetButton"));
    }

    [Fact]
    public void CamerasBlipFlashStaticAndShowTheirTools()
    {
        Play.Start();
        Play.Type("go", "tablet");
        // Switching to camera 6 blips, shows static, hides camera 0 and brings up the music-box
        // charge and an out-of-order sign.
        Assert.Contains("played tablet/CameraBlip", Play.Type("cam 6"));
        Assert.NotNull(Play.Shows("tablet/Static"));
        Assert.Null(Play.Shows("tablet/cam0"));
        Assert.Equal("", Play.Shows("tablet/cam6"));
        Assert.NotNull(Play.Shows("tablet/ChargeMusicBox"));
        Assert.NotNull(Play.Shows("tablet/OutOfOrder"));
        // Half a second on camera 3 clears the static and swaps the music-box slider for the audio
        // button.
        Play.Type("cam 3", "wait 0.5");
        Assert.Null(Play.Shows("tablet/Static"));
        Assert.NotNull(Play.Shows("tablet/PlayAudio"));
        Assert.Null(Play.Shows("tablet/ChargeMusicBox"));
    }

    [Fact]
    public void HeaterGeneratorAndOffAreOneAtATime()
    {
        Play.Start();
        Play.Type("go", "tablet", "heater");
        // Whichever of heater, generator or off was chosen last is the only one shown in green.
        Assert.Equal("\"Heater\" green", Play.Shows("tablet/Heater"));
        Assert.Equal("\"Everything off\" white", Play.Shows("tablet/EverythingOff"));
        Play.Type("generator");
        Assert.Equal("\"Power generator\" green", Play.Shows("tablet/PowerGenerator"));
        Assert.Equal("\"Heater\" white", Play.Shows("tablet/Heater"));
        Play.Type("off");
        Assert.Equal("\"Everything off\" green", Play.Shows("tablet/EverythingOff"));
        Assert.Equal("\"Power generator\" white", Play.Shows("tablet/PowerGenerator"));
    }

    [Fact]
    public void MusicBoxDrainsByChicasLevelAndChargesTo300()
    {
        Play.Start();
        Play.Level(7, 1);
        // At Chica's level 1, about 15.5 seconds take the charge from 300 to 290.
        Play.Type("go", "wait 15.5", "tablet", "cam 6");
        Assert.Equal("slider 290", Play.Shows("tablet/ChargeMusicBox"));
        Play.Type("musicbox");
        Assert.Equal("slider 300", Play.Shows("tablet/ChargeMusicBox"));
    }

    [Fact]
    public void AudioLurePlaysAClipAndBlocksAnotherFor2Seconds()
    {
        Play.Start();
        Play.Type("go", "tablet", "cam 3");
        Assert.Contains("played tablet/Audio", Play.Type("audio"));
        // One second after a clip plays, another press plays nothing; at 2.5 seconds a press plays
        // again.
        Assert.DoesNotContain("played tablet/Audio", Play.Type("wait 1", "audio"));
        Assert.Contains("played tablet/Audio", Play.Type("wait 1.5", "audio"));
    }

    [Fact]
    public void FlashlightDrainsPowerWhileOn()
    {
        Play.Start();
        // The half-second wait comes before turning the flashlight on, and four seconds of light
        // cost one point.
        Play.Type("go", "wait 0.5", "flashlight on", "wait 4");
        Assert.Equal("slider 99", Play.Shows("PowerDisplay"));
        Play.Type("flashlight off", "wait 4");
        Assert.Equal("slider 99", Play.Shows("PowerDisplay"));
    }

    [Fact]
    public void DoorLightsLightTheirDoorFor1AndAHalfSeconds()
    {
        Play.Start();
        // For 1.5 seconds after a press, the left door is out of view while the light and the
        // pressed switch show; after that the doors return and the light goes out.
        Play.Type("go", "left", "right");
        Assert.Null(Play.Shows("LeftSwitch/LeftDoor"));
        Assert.Equal("", Play.Shows("LeftSwitch/EmittedLight"));
        Assert.Equal("", Play.Shows("RightSwitch/Pressed"));
        Play.Type("wait 1.5");
        Assert.Equal("", Play.Shows("LeftSwitch/LeftDoor"));
        Assert.Equal("", Play.Shows("RightSwitch/RightDoor"));
        Assert.Null(Play.Shows("RightSwitch/EmittedLight"));
    }

    [Fact]
    public void VentilationFailsEvery30SecondsUntilReset()
    {
        Play.Start();
        Assert.Contains("played Darkness animation", Play.Type("go", "wait 30.5"));
        Assert.Equal("", Play.Shows("Darkness"));
        Assert.EndsWith("Warning", Play.Shows("ResetButton"));
        // Resetting clears the darkness and shows Stable, and the next failure comes 30 seconds
        // later.
        Play.Type("tablet", "wait 5", "reset");
        Assert.Null(Play.Shows("Darkness"));
        Assert.EndsWith("Stable", Play.Shows("ResetButton"));
        Play.Type("wait 30");
        Assert.Equal("", Play.Shows("Darkness"));
    }

    [Fact]
    public void LookTurnsAQuarterOfTheSwipeAndBackPastItsLimits()
    {
        Play.Start();
        Play.Type("go", "look 100");
        // 100 units of swipe turn the office about 25 degrees (2·asin 0.216); a further 300 would
        // reach about 100, but a second later it rests near 72 degrees (2·asin 0.588).
        Assert.Equal("turned (0, 0.216, 0, 0.976)", Play.Shows("Office"));
        Play.Type("look 300", "wait 1");
        Assert.Equal("turned (0, 0.588, 0, 0.809)", Play.Shows("Office"));
    }

    [Fact]
    public void StaticCyclesThroughItsFrames()
    {
        Play.Start();
        Play.Type("go", "tablet");
        string frame = Play.Shows("tablet/OngoingStatic");
        // 0.02 seconds is enough for the static to show a different frame.
        Play.Type("wait 0.02");
        Assert.NotEqual(frame, Play.Shows("tablet/OngoingStatic"));
    }

    [Fact]
    public void NightAfterAWinStartsAt0001WithTheTabletDownAndNothingOn()
    {
        Play.Start();
        // Power is drawn until 6 AM at 360 seconds, which falls inside the 40-second wait; the
        // menu then loads during the next 30.
        Play.Type("go", "wait 330", "flashlight on", "tablet", "heater", "wait 40");
        Assert.Contains("scene 0", Play.Type("wait 30"));
        Play.Type("go");
        Assert.Equal("\"00:01\" white", Play.Shows("TimeDisplay"));
        Play.Type("wait 2");
        // After "go", full power two seconds later shows the flashlight and heater did not carry
        // over, and "tablet" raising the tablet shows it started lowered.
        Assert.Equal("slider 100", Play.Shows("PowerDisplay"));
        Play.Type("tablet");
        Assert.NotNull(Play.Shows("tablet"));
    }
}
