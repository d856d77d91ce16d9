/*
 * Plays one job of the game at a time by feeding Session the same kinds of text lines a user would
 * produce ("wait", "touch", "release", "click", "key", "axis"), then checks the recorded output,
 * object states and the game's shared static flags. Every test builds a new Session, whose
 * constructor resets each static field of the game assembly, so flags from one test never carry
 * into the next. Most tests start from a Session preset: Started waits 3.2 seconds, just past the
 * three-second countdown, GotIn then clicks the enter button at (700, 300) and waits 5.5 seconds,
 * and Parked then holds the pedal for 3.45 seconds. Times come from When, measured from the
 * level's first frame, and are compared with Near.
 */
using UnityEngine;
using Xunit;

/// <summary>One test for each job in the jobs list, run from the example's start with input lines.</summary>
public class JobTests
{
    /// <summary>
    /// At 2.9 seconds play is still blocked and the car's rigidbody is kinematic; 0.2 more seconds
    /// crosses the three-second mark. The countdown images are then checked on the log's clock:
    /// countdown3 at about 1 s, countdown2 at 2 s, and its removal at 3 s, each within Near's
    /// default 0.05.
    /// </summary>
    [Fact]
    public void LevelStartCountsDownThenAllowsPlay()
    {
        var s = new Session().Do("wait 2.9");
        Assert.False(GameStart.StartCanGo2);
        Assert.True(s.Get<Rigidbody>("Car").isKinematic);
        s.Do("wait 0.2");
        Session.Near(1, s.When("Game: sound CollectSound"));
        Session.Near(1, s.When("Game: draws countdown3"));
        Session.Near(2, s.When("Game: draws countdown2"));
        Session.Near(3, s.When("Game: no longer draws countdown2"));
        Assert.True(GameStart.StartCanGo2);
        Assert.False(s.Get<Rigidbody>("Car").isKinematic);
    }

    /// <summary>
    /// An upward joystick offset of (0, 50) after the start should give RUN at speed 1; Last reads
    /// the text after the newest "Driver: animation" line, so releasing must switch it back to
    /// IDLE.
    /// </summary>
    [Fact]
    public void WalkPlaysRunWhileTheJoystickIsHeld()
    {
        var s = new Session().Do(Session.Started + "\ntouch LeftJoystick 0 50\nwait 0.1");
        Assert.Equal("RUN (speed 1)", s.Last("Driver: animation"));
        s.Do("release LeftJoystick\nwait 0.1");
        Assert.Equal("IDLE (speed 1)", s.Last("Driver: animation"));
    }

    /// <summary>
    /// The first checks run right after the click: the door opens with its sound, the driving HUD
    /// appears, the walking figure ManC hides, and the driver's collider turns into a trigger.
    /// After 5.5 seconds more, the delayed steps are timed from the door sound: the exit button at
    /// 2 s, the car audio at 3 s and ModelB at 5 s. Camera1's z is compared to one decimal place.
    /// </summary>
    [Fact]
    public void GetInOpensTheDoorWakesTheCarAndSwapsTheModel()
    {
        var s = new Session().Do(Session.Started + "\nclick 700 300\nwait 0.1");
        Assert.Contains("Door: animation Open", s.Output);
        Assert.Contains("Door: sound DoorSound", s.Output);
        Assert.Contains("Driver: animation In", s.Output);
        Assert.True(s["FowardGui"].activeInHierarchy && s["Street"].activeInHierarchy && s["Gear"].activeInHierarchy);
        Assert.False(s["ManC"].activeInHierarchy);
        Assert.True(s.Get<Collider>("Driver").isTrigger);
        s.Do("wait 5.5");
        float door = s.When("Door: sound DoorSound");
        Session.Near(3, s.When("CarAudioRoot: shown") - door);
        Session.Near(5, s.When("ModelB: shown") - door);
        Session.Near(2, s.When("Driver: draws button ExitButton") - door);
        Assert.True(s.Get<CarControl>("Car").enabled && s.Get<CarSound>("Car").enabled && s.Get<CarVisuals>("Car").enabled);
        Assert.False(s.Get<Rigidbody>("Car").isKinematic);
        Assert.True(s.Get<Collider>("Car").isTrigger);
        Assert.False(s["ModelA"].activeInHierarchy);
        Assert.Equal(-4, s["Camera1"].transform.position.z, 1);
    }

    /// <summary>
    /// From GotIn the same (700, 300) spot is now the exit button; within 0.2 s the car is asleep,
    /// and the enter button is back two seconds later.
    /// </summary>
    [Fact]
    public void GetOutPutsTheCarToSleepAndBringsBackTheWalkingHud()
    {
        var s = new Session().Do(Session.GotIn + "\nclick 700 300\nwait 0.2");
        Assert.Equal("Out (speed 1)", s.Last("Driver: animation"));
        Assert.False(s.Get<CarControl>("Car").enabled);
        Assert.False(s["CarAudioRoot"].activeInHierarchy);
        Assert.True(s["ModelA"].activeInHierarchy && !s["ModelB"].activeInHierarchy);
        Assert.True(s["ManC"].activeInHierarchy && !s["FowardGui"].activeInHierarchy);
        s.Do("wait 2");
        Assert.Equal("button EnterButton", s.Last("Driver: draws"));
    }

    /// <summary>
    /// Pedal with the wheel turned left (offset -40) must move the car forward (z above 0.5), to
    /// the left (x below 0) and turn its yaw past 180. One gear tap with the pedal released
    /// switches to reverse, so z must fall. With the brake held, z is compared for exact equality
    /// over half a second, so any creep fails the test.
    /// </summary>
    [Fact]
    public void DriveForwardReverseBrakeAndSteer()
    {
        var s = new Session().Do(Session.GotIn + "\ntouch Pedal\ntouch Street -40 0\nwait 1");
        var car = s["Car"].transform;
        Assert.Equal("PedalDown", s.Last("Pedal: texture"));
        Assert.Equal("Left (speed 1)", s.Last("Figure: animation"));
        Assert.True(car.position.z > 0.5f && car.position.x < 0 && car.eulerAngles.y > 180, $"{car.position} {car.eulerAngles}");
        s.Do("release Pedal\nrelease Street\ntouch Gear\nwait 0.1\nrelease Gear\ntouch Pedal\nwait 0.1");
        Assert.Equal("GearReverse", s.Last("Gear: texture"));
        Assert.Equal("Back (speed 1)", s.Last("Figure: animation"));
        float before = car.position.z;
        s.Do("wait 1");
        Assert.True(car.position.z < before);
        s.Do("touch Brake\nwait 0.1");
        before = car.position.z;
        s.Do("wait 0.5");
        Assert.Equal("BrakeDown", s.Last("Brake: texture"));
        Assert.Equal(before, car.position.z);
    }

    /// <summary>
    /// Each tap is released before the next, so two taps bring back Camera1. Camera1 must share the
    /// driver's x, and Camera2 the car's x at 10 units behind it in z, to two decimals.
    /// </summary>
    [Fact]
    public void CameraButtonSwitchesCamerasAndTheFirstFollowsTheDriver()
    {
        var s = new Session().Do(Session.Started + "\ntouch CamButton\nwait 0.1\nrelease CamButton\nwait 0.1");
        Assert.True(s.Get<Camera>("Camera2").enabled && !s.Get<Camera>("Camera1").enabled);
        s.Do("touch CamButton\nwait 0.1\nrelease CamButton\nwait 0.1");
        Assert.True(s.Get<Camera>("Camera1").enabled && !s.Get<Camera>("Camera2").enabled);
        Assert.Equal(s["Driver"].transform.position.x, s["Camera1"].transform.position.x, 2);
        Assert.Equal(s["Car"].transform.position.x, s["Camera2"].transform.position.x, 2);
        Assert.Equal(s["Car"].transform.position.z - 10, s["Camera2"].transform.position.z, 2);
    }

    /// <summary>
    /// Three seconds after Parked, the bay accepts the car: bay sound, green marker hidden, both
    /// win flags and screen, level 2 unlocked (level2go = 1), the ad request, and the driver's
    /// final animation Win after getting out.
    /// </summary>
    [Fact]
    public void ParkingTheOnlyBayWins()
    {
        var s = new Session().Do(Session.Parked + "\nwait 3");
        Assert.Contains("Bay: sound InSound", s.Output);
        Assert.False(s["Green"].activeInHierarchy);
        Assert.True(CarEntryController.Win);
        Assert.True(s["WinScreen"].activeInHierarchy);
        Assert.Contains("Driver: sound WoSound", s.Output);
        Assert.Contains("Driver: sound BoSound", s.Output);
        Assert.Equal(1, LoadStage.level2go);
        Assert.Contains("print: interstitial ad asked for", s.Output);
        Assert.Contains("Driver: animation Out", s.Output);
        Assert.Equal("Win (speed 1)", s.Last("Driver: animation"));
    }

    /// <summary>
    /// The diamonds and the final Winnew are timed from "print: Good": DiamondN at N seconds for N
    /// = 1 to 3 and the win at 4, each within 0.1.
    /// </summary>
    [Fact]
    public void ParkCountdownWinsAfterFourParkedSeconds()
    {
        var s = new Session().Do(Session.Parked + "\nwait 4");
        Assert.Contains("print: Good", s.Output);
        float parked = s.When("print: Good");
        for (int i = 1; i <= 3; i++) Session.Near(i, s.When("ParkCountdown: texture Diamond" + i) - parked, 0.1f);
        Session.Near(4, s.When("Figure: animation Winnew") - parked, 0.1f);
        Assert.True(LevelProgress.Win);
        Assert.Contains("Figure: sound WoSound", s.Output);
        Assert.Equal(1, LoadStage.level2go);
    }

    /// <summary>
    /// One gear tap then pedal drives in reverse for four seconds until the crash. Afterwards the
    /// car's position must stay exactly the same for another four seconds, and the lose screen must
    /// show about 3 s after the crash sound.
    /// </summary>
    [Fact]
    public void CrashIntoTheWallEndsTheRound()
    {
        var s = new Session().Do(Session.GotIn + "\ntouch Gear\nwait 0.1\nrelease Gear\ntouch Pedal\nwait 4");
        Assert.True(Crack.CrackOver && DeadCam.ShotShock);
        foreach (var line in new[] { "Car: sound CrackSound", "Car: sound NoSound", "Sparks: particles play", "Device: vibrates",
            "Body: animation CarAn (speed 0.5)", "Body: sound CollectSound", "Figure: animation Lose" })
            Assert.Contains(line, s.Output);
        Assert.Null(s["Driver"].transform.parent);
        var stopped = s["Car"].transform.position;
        s.Do("wait 4");
        Assert.Equal(stopped, s["Car"].transform.position);
        Session.Near(3, s.When("LoseScreen: shown") - s.When("Car: sound CrackSound"));
        Assert.Contains("Driver: sound BoSound", s.Output);
        Assert.Contains("print: interstitial ad asked for", s.Output);
    }

    /// <summary>
    /// With no input at all, BarEmpty2 is drawn at about 33 s; the time-over flag must still be
    /// false at 62.9 s of session time and true by 63.1 s, with the ad request a second later.
    /// </summary>
    [Fact]
    public void TimeOverEndsTheRoundWhenTheBarIsFull()
    {
        var s = new Session().Do("wait 62.9");
        Session.Near(33, s.When("Game: draws BarEmpty2"));
        Assert.False(Hbar.TimeOver);
        s.Do("wait 0.2");
        Assert.True(Hbar.TimeOver);
        Assert.True(s["TimeOverScreen"].activeInHierarchy);
        Assert.Contains("Driver: sound BoSound", s.Output);
        Assert.Contains("Driver: sound NoSound", s.Output);
        s.Do("wait 1");
        Assert.Contains("print: interstitial ad asked for", s.Output);
    }

    /// <summary>
    /// Escape opens the pause menu; the click at (400, 200) lands on the resume button.
    /// </summary>
    [Fact]
    public void PauseShowsTheMenuAndResumeHidesIt()
    {
        var s = new Session().Do(Session.Started + "\nkey Escape\nwait 0.1");
        Assert.True(s["PauseGui"].activeInHierarchy);
        Assert.Contains("PauseButton: sound PauseSound", s.Output);
        Assert.Contains("Game: draws button ResumeButton", s.Output);
        s.Do("click 400 200\nwait 0.1");
        Assert.False(s["PauseGui"].activeInHierarchy);
        Assert.False(GameButton.PauseOk);
    }

    /// <summary>
    /// On the win screen (550, 300) is Next, which must build level 2. After Escape, (400, 300)
    /// retries, so "level 2 built" appears twice, counted by splitting the output on it; (250, 300)
    /// leaves for the menu, whose last line offers levels 1 and 2.
    /// </summary>
    [Fact]
    public void EndMenuNextRetryAndMenu()
    {
        var s = new Session().Do(Session.Parked + "\nclick 550 300\nwait 0.1");
        Assert.Equal(2, Menu1.levelgo);
        Assert.Equal(2, Level1.level);
        Assert.Contains("Host: level 2 built", s.Output);
        s.Do("key Escape\nwait 0.1\nclick 400 300\nwait 0.1");
        Assert.Equal(2, s.Output.Split("Host: level 2 built").Length - 1);
        s.Do("key Escape\nwait 0.1\nclick 250 300\nwait 0.1");
        Assert.Contains("Application: loads level Menu", s.Output);
        Assert.EndsWith("Menu: levels offered: 1, 2", s.Output.Trim());
    }

    /// <summary>
    /// On a 1600 by 960 screen each inset's x and y are minus half its width and height, which
    /// keeps every texture centred on its anchor, and the win text sits 80 pixels up.
    /// </summary>
    [Fact]
    public void HudIsScaledToTheScreen()
    {
        var s = new Session(width: 1600, height: 960).Do("wait 0.1");
        Assert.Equal(new Rect(-160, -160, 320, 320), s.Get<GUITexture>("Street").pixelInset);
        Assert.Equal(new Rect(-400, -200, 800, 400), s.Get<GUITexture>("WinScreen").pixelInset);
        Assert.Equal(new Vector2(0, 80), s.Get<GUIText>("WinText").pixelOffset);
        Assert.Equal(new Rect(-120, -120, 240, 240), s.Get<GUITexture>("LeftJoystick").pixelInset);
    }

    /// <summary>
    /// Music is stopped at startup; after getting in, the lights' second and third material changes
    /// come about a second apart. Turning on LoseScreen must shrink FailMark to zero scale within
    /// 0.2 s.
    /// </summary>
    [Fact]
    public void SceneEffectsCycleLightsShrinkFailAndSilenceAudio()
    {
        var s = new Session().Do("wait 0.1");
        Assert.False(s.Get<AudioSource>("Music").isPlaying);
        Assert.Contains("Music: sound stops", s.Output);
        s.Do(Session.GotIn + "\nwait 1.5");
        var changes = s.Times("Lights: material");
        Session.Near(1, changes[2] - changes[1], 0.1f);
        s["LoseScreen"].SetActiveRecursively(true);
        s.Do("wait 0.2");
        Assert.Equal(Vector3.zero, s["FailMark"].transform.localScale);
    }

    /// <summary>
    /// With the Horizontal axis at 1 and a forward speed of 20, the rig's roll reads 325, that is
    /// -35 degrees wrapped into 0 to 360. Pressing r must level it, lift it 0.5 and zero its
    /// velocity within 0.04 s.
    /// </summary>
    [Fact]
    public void KeyboardRigBuildsItsPartsLeansAndResets()
    {
        var s = new Session().Do("wait 0.1\naxis Horizontal 1");
        var rig = s.Get<Rigidbody>("Rig");
        Assert.Equal(500, rig.mass);
        Assert.True(s.Get<MeshCollider>("Col").convex);
        Assert.Equal(0.3f, s.Get<WheelCollider>("FrontWheel").radius, 3);
        rig.velocity = new Vector3(0, 0, 20);
        s.Do("wait 0.1");
        Assert.Equal(325, s["Rig"].transform.localEulerAngles.z, 1);
        float y = s["Rig"].transform.position.y;
        s.Do("key r\nwait 0.04");
        Assert.Equal(0, s["Rig"].transform.localEulerAngles.z, 1);
        Assert.Equal(y + 0.5f, s["Rig"].transform.position.y, 1);
        Assert.Equal(Vector3.zero, rig.velocity);
    }
}
