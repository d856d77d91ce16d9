/*
 * Checks the rules and edge cases behind the jobs: input ignored before the start or in the wrong
 * mode, taps counted once per touch and not once per frame, signs and limits of held values, state
 * taken back when the car leaves the bay or crashes, and Host's messages for malformed input
 * lines. Like the job tests, each test starts from a fresh Session with every static reset, often
 * from the GotIn or Parked presets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Before three seconds the joystick has no effect. Later, Run held with the joystick pulled
    /// down gives speed -2, where a plain forward walk gives 1. Getting into the car then replaces
    /// the animation with In.
    /// </summary>
    [Fact]
    public void WalkingRunsBackwardsWithTheRunButtonButNotBeforeTheStartOrInTheCar()
    {
        var s = new Session().Do("touch LeftJoystick 0 50\nwait 1");
        Assert.DoesNotContain("Driver: animation RUN", s.Output);
        s.Do("wait 2.2\nbutton Run 1\ntouch LeftJoystick 0 -50\nwait 0.1");
        Assert.Equal("RUN (speed -2)", s.Last("Driver: animation"));
        s.Do("click 700 300\nwait 0.5");
        Assert.Equal("In (speed 1)", s.Last("Driver: animation"));
    }

    /// <summary>
    /// Moving the driver to x = -5, away from the door, must take the enter button away, so the
    /// click at (700, 300) no longer gets the driver in.
    /// </summary>
    [Fact]
    public void EnterButtonShowsOnlyAtTheDoor()
    {
        var s = new Session().Do("wait 0.1");
        Assert.True(CarEntryController.CanEnterCar);
        s["Driver"].transform.position = new Vector3(-5, 0, 0);
        s.Do("wait 0.1\nclick 700 300\nwait 0.1");
        Assert.Equal("button EnterButton", s.Last("Driver: no longer draws"));
        Assert.False(CarEntryController.GetCar);
    }

    /// <summary>
    /// A touch held for a whole second must flip the gear only once; a second, separate touch flips
    /// it back.
    /// </summary>
    [Fact]
    public void GearTogglesOncePerTouchNotOncePerFrame()
    {
        var s = new Session().Do(Session.GotIn + "\ntouch Gear\nwait 1");
        Assert.True(GearChange.ChangeOk);
        s.Do("release Gear\nwait 0.1\ntouch Gear\nwait 1");
        Assert.False(GearChange.ChangeOk);
    }

    /// <summary>
    /// Forward hold time grows about one per second (0.9 after 0.9 s, within 0.04) and returns to 0
    /// on release. In reverse it falls at a third of that rate, to about -0.3. Sliding the finger
    /// 300 pixels off the pedal must clear it just as a release does.
    /// </summary>
    [Fact]
    public void PedalHoldTimeGrowsForwardFallsAtAThirdInReverseAndClearsOnRelease()
    {
        var s = new Session().Do(Session.GotIn + "\ntouch Pedal\nwait 0.9");
        Session.Near(0.9f, Foward.HoldTime, 0.04f);
        s.Do("release Pedal\nwait 0.1");
        Assert.Equal(0, Foward.HoldTime);
        Assert.False(Foward.ForwardPressed);
        s.Do("touch Gear\nwait 0.1\nrelease Gear\ntouch Pedal\nwait 0.9");
        Session.Near(-0.3f, Foward.HoldTime, 0.02f);
        s.Do("move Pedal -300 0\nwait 0.1");
        Assert.Equal(0, Foward.HoldTime);
        Assert.False(Foward.ForwardPressed);
    }

    /// <summary>
    /// Pedal and brake together keep z at exactly 0; releasing the brake lets the car move. Sliding
    /// off the brake by -200 pixels also releases it and shows the up texture.
    /// </summary>
    [Fact]
    public void BrakeHoldsTheCarUntilReleased()
    {
        var s = new Session().Do(Session.GotIn + "\ntouch Pedal\ntouch Brake\nwait 1");
        Assert.Equal(1, Brake.brakeOk);
        Assert.Equal(0, s["Car"].transform.position.z);
        s.Do("release Brake\nwait 0.5");
        Assert.Equal(0, Brake.brakeOk);
        Assert.True(s["Car"].transform.position.z > 0);
        s.Do("touch Brake\nwait 0.5\nmove Brake -200 0\nwait 0.1");
        Assert.Equal(0, Brake.brakeOk);
        Assert.Equal("BrakeUp", s.Last("Brake: texture"));
    }

    /// <summary>
    /// Offset (-40, 0) gives about 90 degrees; (10, -60) goes past the limit and is clamped at -150
    /// with the Right animation; no finger resets the angle to 0.
    /// </summary>
    [Fact]
    public void WheelAngleIsPositiveToTheLeftHeldWithin150AndZeroWithNoFinger()
    {
        var s = new Session().Do(Session.GotIn + "\ntouch Street -40 0\nwait 0.1");
        Session.Near(90, S3.wheelAngle);
        s.Do("release Street\ntouch Street 10 -60\nwait 0.1");
        Assert.Equal(-150, S3.wheelAngle);
        Assert.Equal("Right (speed 1)", s.Last("Figure: animation"));
        s.Do("release Street\nwait 0.1");
        Assert.False(S3.S3Ok);
        Assert.Equal(0, S3.wheelAngle);
    }

    /// <summary>
    /// The pedal finger stays down throughout, so only CamButton's own new touches may switch
    /// cameras.
    /// </summary>
    [Fact]
    public void CameraSwitchesOncePerTapWhileAnotherFingerHoldsThePedal()
    {
        var s = new Session().Do(Session.GotIn + "\ntouch Pedal\ntouch CamButton\nwait 0.5");
        Assert.True(s.Get<Camera>("Camera2").enabled);
        s.Do("release CamButton\nwait 0.1\ntouch CamButton\nwait 0.1");
        Assert.True(s.Get<Camera>("Camera1").enabled);
    }

    /// <summary>
    /// Moving the car to z = 5 takes it out of the bay: WinP drops back to 0, the green marker and
    /// out sound return, and the diamond count stays frozen at its earlier value.
    /// </summary>
    [Fact]
    public void LeavingTheBayTakesItsCountBackAndPausesTheParkCountdown()
    {
        var s = new Session().Do(Session.Parked + "\nwait 1.5");
        Assert.Equal(1, CarEntryController.WinP);
        int counted = ParkCoundown.CoundownOk2;
        s["Car"].transform.position = new Vector3(0, 0, 5);
        s.Do("wait 1");
        Assert.Equal(0, CarEntryController.WinP);
        Assert.True(s["Green"].activeInHierarchy);
        Assert.Contains("Bay: sound OutSound", s.Output);
        Assert.False(ParkCoundown.CounCan);
        Assert.Equal(counted, ParkCoundown.CoundownOk2);
    }

    /// <summary>
    /// The wall is placed on the car to force a crash mid-countdown; the count must not move
    /// afterwards and no win follows.
    /// </summary>
    [Fact]
    public void ParkCountdownStopsAfterACrash()
    {
        var s = new Session().Do(Session.Parked + "\nwait 1");
        s["Wall"].transform.position = s["Car"].transform.position;
        s.Do("wait 0.1");
        Assert.True(Crack.CrackOver);
        int counted = ParkCoundown.CoundownOk2;
        s.Do("wait 4");
        Assert.Equal(counted, ParkCoundown.CoundownOk2);
        Assert.False(LevelProgress.Win);
    }

    /// <summary>
    /// After a countdown win and Next, 3.5 s lets the new level's countdown pass; camera, timer and
    /// pause must all work, so no flag left over from the win blocks them.
    /// </summary>
    [Fact]
    public void LevelAfterAParkCountdownWinStartsWithItsFlagsCleared()
    {
        var s = new Session().Do(Session.Parked + "\nwait 4\nclick 550 300\nwait 3.5\ntouch CamButton\nwait 0.2");
        Assert.True(s.Get<Camera>("Camera2").enabled);
        Assert.True(s.Get<Hbar>("Game").progress > 0);
        s.Do("release CamButton\nkey Escape\nwait 0.1");
        Assert.True(GameButton.PauseOk);
    }

    /// <summary>
    /// At 2.9 s the bar has not moved. A pause at about 4.1 s freezes it through five seconds, and
    /// resuming with (400, 200) makes it grow again.
    /// </summary>
    [Fact]
    public void TimerStandsStillBeforeTheStartAndWhilePaused()
    {
        var s = new Session().Do("wait 2.9");
        var bar = s.Get<Hbar>("Game");
        Assert.Equal(0, bar.progress);
        s.Do("wait 1.1\nkey Escape\nwait 0.1");
        float paused = bar.progress;
        s.Do("wait 5");
        Assert.Equal(paused, bar.progress);
        s.Do("click 400 200\nwait 1");
        Assert.True(bar.progress > paused);
    }

    /// <summary>
    /// Escape and the pause button both come after the crash, so neither may play the pause sound
    /// or offer resume.
    /// </summary>
    [Fact]
    public void PauseIsRefusedOnceTheRoundHasEnded()
    {
        var s = new Session().Do(Session.GotIn + "\ntouch Gear\nwait 0.1\nrelease Gear\ntouch Pedal\nwait 4\nkey Escape\ntouch PauseButton\nwait 0.2");
        Assert.True(Crack.CrackOver);
        Assert.False(GameButton.PauseOk);
        Assert.DoesNotContain("PauseSound", s.Output);
        Assert.DoesNotContain("ResumeButton", s.Output);
    }

    /// <summary>
    /// Starting at level 39, reflection over LoadStage's public int fields must find exactly one
    /// field equal to 1, level40go. Next from level 40 sets levelgo to 41 but loads the menu and
    /// builds no level 41.
    /// </summary>
    [Fact]
    public void WinUnlocksOnlyTheNextLevelAndNextAfterLevel40LoadsMenu()
    {
        var s = new Session(level: 39).Do(Session.Parked);
        var unlocked = typeof(LoadStage).GetFields().Where(f => (int)f.GetValue(null) == 1).Select(f => f.Name);
        Assert.Equal(new[] { "level40go" }, unlocked);
        s.Do("click 550 300\nwait 0.1");
        Assert.Equal(40, Level1.level);
        s.Do(Session.Parked + "\nclick 550 300\nwait 0.1");
        Assert.Equal(41, Menu1.levelgo);
        Assert.Contains("Application: loads level Menu", s.Output);
        Assert.DoesNotContain("level 41 built", s.Output);
    }

    /// <summary>
    /// Each bad line is reported with its session line number and skipped, so the valid "wait 3.2"
    /// and Escape that follow still start the game and pause it.
    /// </summary>
    [Fact]
    public void BadInputLinesAreReportedAndSkipped()
    {
        var s = new Session().Do("wait x\ntouch Nowhere\nrelease Pedal\nbogus 1\nwait\nbutton Run 2\nwait 3.2\nkey Escape\nwait 0.1");
        foreach (var line in new[] { "line 1: x is not a number", "line 2: no GUI texture named Nowhere", "line 3: no finger on Pedal",
            "line 4: unknown command", "line 5: wrong number of words", "line 6: a button is 0 or 1" })
            Assert.Contains(line, s.Output);
        Assert.True(GameButton.PauseOk);
    }
}
