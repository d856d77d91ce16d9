/*
 * Builds one playable level as a tree of named GameObjects, with their components and field
 * values. The objects are kept in a name lookup that Host uses to find GUI textures and to
 * snapshot every transform. Make registers and places each object, and Hud, Box and Mesh add a GUI
 * texture, a box collider or a sized mesh on top of it. Build makes the car with its door and
 * driver, the bay and its sensors, the HUD, the end screens, the round's controllers, the cameras
 * and a separate rig. It then wires the components to one another through their public fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds one level in code, as its scene would hold it: every object and component, their fields set
/// as the editor would. Textures, clips and materials are blank placeholders that carry only a name.
/// </summary>
public class Level
{
    /// <summary>
    /// Keyed by object name. Build gives each object its own name; a repeated name would replace
    /// the earlier entry.
    /// </summary>
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    /// <summary>The level's object of that name, shown or hidden; null where there is none.</summary>
    public GameObject this[string name] => objects.TryGetValue(name, out var found) ? found : null;

    /// <summary>Every object of the level, shown or hidden.</summary>
    public IEnumerable<GameObject> Objects => objects.Values;

    /// <summary>
    /// Registers the object under its name, hangs it under the parent when one is given, and places
    /// it.
    /// </summary>
    GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var made = objects[name] = new GameObject(name);
        // Parenting comes before the position, so x, y and z are taken relative to the parent. An
        // object without a parent is placed in world space.
        if (parent) made.transform.parent = parent.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    static T Add<T>(GameObject to) where T : Component => (T)to.AddComponent(typeof(T));

    static T Named<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    static Texture2D Tex(string name) => Named<Texture2D>(name);

    static AudioClip Clip(string name) => Named<AudioClip>(name);

    /// <summary>
    /// Adds a box collider. A trigger box only reports overlaps, while a solid one also blocks.
    /// </summary>
    static void Box(GameObject on, Vector3 center, Vector3 size, bool trigger)
    {
        var box = Add<BoxCollider>(on);
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
    }

    /// <summary>A GUI texture whose centre lies at (fx, fy) of the screen, w x h pixels at 800 x 480.</summary>
    GameObject Hud(string name, GameObject parent, float fx, float fy, float w, float h, string texture)
    {
        // The screen fractions go into the transform's x and y, where a GUI texture takes its
        // place on the screen.
        var hud = Make(name, parent, fx, fy);
        var gui = Add<GUITexture>(hud);
        gui.texture = Tex(texture);
        // An inset from -w/2, -h/2 centres the texture on that point: the 80 x 120 pedal gets
        // Rect(-40, -60, 80, 120).
        gui.pixelInset = new Rect(-w / 2, -h / 2, w, h);
        return hud;
    }

    public static Level Build()
    {
        var l = new Level();

        // Model B is shown at load and its figure is made first, so that on the first frame
        // LevelProgress.Start clears the level's flags before CarChange.Start hides model B.
        var figure = l.Make("Figure");

        // The car, facing +z, and the driver standing in its door.
        var car = l.Make("Car");
        car.tag = "Park";
        // The centre is raised by half the height, so the 1.5 high box stands on the car's origin,
        // from y 0 to 1.5. It spans x -1 to 1 and z -2 to 2.
        Box(car, new Vector3(0, 0.75f, 0), new Vector3(2, 1.5f, 4), false);
        Add<Rigidbody>(car);
        Add<AudioSource>(car);
        Add<StartCanGo>(car);
        var crack = Add<Crack>(car);
        crack.CrackSound = Clip("CrackSound");
        crack.NoSound = Clip("NoSound");
        // The driving components are added switched off, so CarControl does not move the Rigidbody
        // at load.
        foreach (var part in new[] { typeof(CarSound), typeof(CarAntiRollBar), typeof(CarControl), typeof(CarSettings), typeof(CarVisuals) })
            ((Behaviour)car.AddComponent(part)).enabled = false;
        var carChange = Add<CarChange>(car);
        var carStop = Add<CarStop>(car);
        crack.CarAudioRoot = l.Make("CarAudioRoot", car);
        // The car's audio root starts inactive.
        crack.CarAudioRoot.activeSelf = false;
        crack.myParticles = Add<ParticleSystem>(l.Make("Sparks", car, 0, 0.5f, 2));
        // The door trigger sits on the car's left. Its box spans x -1.8 to -0.4 and z -0.3 to 1.3.
        // The driver's box, at x -1.5 and z 0.5, lies inside it, so the driver starts within reach
        // of the door.
        var door = l.Make("Door", car, -1.1f, 0, 0.5f);
        Box(door, new Vector3(0, 1, 0), new Vector3(1.4f, 2, 1.6f), true);
        Add<Animation>(door);
        Add<AudioSource>(door);
        Add<Open>(door).DoorSound = Clip("DoorSound");
        var body = l.Make("Body", car);
        Add<Animation>(body);
        Add<AudioSource>(body);
        Add<CrackAn>(body).CollectSound = Clip("CollectSound");
        Add<CarAnFast>(body);
        carChange.CarModelA = l.Make("ModelA", body);
        carChange.CarModelB = l.Make("ModelB", body);

        // The driver is also CarStop's Walks, and it hangs under the car at its left side.
        var driver = carStop.Walks = l.Make("Driver", car, -1.5f, 0, 0.5f);
        // Open's trigger reacts only to objects tagged "Player".
        driver.tag = "Player";
        Box(driver, new Vector3(0, 0.9f, 0), new Vector3(0.6f, 1.8f, 0.6f), false);
        Add<Animation>(driver);
        Add<AudioSource>(driver);
        var entry = Add<CarEntryController>(driver);
        entry.RunAnimSpeed = 2;
        entry.WoSound = Clip("WoSound");
        entry.BoSound = Clip("BoSound");
        entry.NoSound = Clip("NoSound");
        entry.StartSkin = Named<GUISkin>("EnterButton");
        entry.StartSkin2 = Named<GUISkin>("ExitButton");
        entry.Button1Pos = new Vector2(700, 300);
        entry.Button1Size = new Vector2(100, 60);
        Add<CarTriggerToggle>(driver);

        // The bay ahead of the car, its four corner sensors, and a wall behind the car.
        var bay = l.Make("Bay", null, 0, 0, 12);
        Add<AudioSource>(bay);
        var goCoundown = Add<GoCoundown>(bay);
        goCoundown.InSound = Clip("InSound");
        goCoundown.OutSound = Clip("OutSound");
        goCoundown.Green = l.Make("Green", bay);
        Add<Renderer>(goCoundown.Green).sharedMaterial = Named<Material>("GreenMarker");
        // The sensors sit at x ±0.7 and z ±1.7 around the bay centre, raised to y 0.4 to 0.6. A 2
        // x 4 car centred on the bay at z 12 covers x -1 to 1 and z 10 to 14, so its box takes in
        // all four sensors.
        foreach (var (name, sensor, x, z) in new[] { ("SensorRD", typeof(ParkRd), 0.7f, -1.7f), ("SensorLD", typeof(ParkLd), -0.7f, -1.7f),
            ("SensorRU", typeof(ParkRup), 0.7f, 1.7f), ("SensorLU", typeof(ParkLup), -0.7f, 1.7f) })
        {
            var corner = l.Make(name, bay, x, 0, z);
            Box(corner, new Vector3(0, 0.5f, 0), new Vector3(0.2f, 0.2f, 0.2f), true);
            corner.AddComponent(sensor);
        }
        // The wall's 1 unit depth spans z -6.5 to -5.5, which is 3.5 units behind the car's rear
        // at z -2.
        var wall = l.Make("Wall", null, 0, 1, -6);
        wall.tag = "wall";
        Box(wall, Vector3.zero, new Vector3(10, 2, 1), false);

        // The HUD.
        var manC = l.Make("ManC");
        Add<Joystick>(l.Hud("LeftJoystick", manC, 0.15f, 0.25f, 120, 120, "JoystickPad"));
        var fowardGui = l.Make("FowardGui");
        var pedal = l.Hud("Pedal", fowardGui, 0.9f, 0.2f, 80, 120, "PedalUp");
        // Each button's script tests touches against the GUI texture on its own object.
        Add<Foward>(pedal).StopButton = pedal.GetComponent(typeof(GUITexture)) as GUITexture;
        var fowardChange = Add<FowardChange>(pedal);
        fowardChange.NormalTexture = Tex("PedalUp");
        fowardChange.PressedTexture = Tex("PedalDown");
        var brakeButton = l.Hud("Brake", fowardGui, 0.75f, 0.2f, 80, 80, "BrakeUp");
        Add<Brake>(brakeButton).StopButton = brakeButton.GetComponent(typeof(GUITexture)) as GUITexture;
        var brakeChange = Add<BrakeChange>(brakeButton);
        brakeChange.ReleasedIcon = Tex("BrakeUp");
        brakeChange.HeldIcon = Tex("BrakeDown");
        // This texture is the steering wheel that S3 reads fingers against.
        Add<S3>(l.Hud("Street", null, 0.2f, 0.3f, 160, 160, "Wheel"));
        var gear = l.Hud("Gear", null, 0.9f, 0.55f, 64, 64, "GearDrive");
        Add<GearChange>(gear).CButton = gear.GetComponent(typeof(GUITexture)) as GUITexture;
        var texChange = Add<TexChange>(gear);
        texChange.C1 = Tex("GearDrive");
        texChange.C2 = Tex("GearReverse");
        var camButton = l.Hud("CamButton", null, 0.95f, 0.9f, 48, 48, "CamIcon");
        var camChange = Add<CamChange>(camButton);
        camChange.StopButton = camButton.GetComponent(typeof(GUITexture)) as GUITexture;
        var pauseButton = l.Hud("PauseButton", null, 0.05f, 0.9f, 48, 48, "PauseIcon");
        Add<AudioSource>(pauseButton);
        var gameButton = Add<GameButton>(pauseButton);
        gameButton.RetryButton = pauseButton.GetComponent(typeof(GUITexture)) as GUITexture;
        gameButton.PauseGui = l.Hud("PauseGui", null, 0.5f, 0.75f, 200, 60, "PausedBanner");
        gameButton.PauseSound = Clip("PauseSound");
        var parkCoundown = Add<ParkCoundown>(l.Hud("ParkCountdown", null, 0.5f, 0.9f, 64, 64, "Diamond0"));
        // ParkCoundown gets six diamond textures, Diamond0 to Diamond5.
        parkCoundown.DiamondTexture = new Texture2D[6];
        for (int i = 0; i < 6; i++) parkCoundown.DiamondTexture[i] = Tex("Diamond" + i);

        // The four screens, hidden until needed, and the objects that run the round.
        var winScreen = l.Hud("WinScreen", null, 0.5f, 0.55f, 400, 200, "WinPanel");
        // The win text is offset 40 pixels in y from the win panel's place.
        Add<GUIText>(l.Make("WinText", winScreen)).pixelOffset = new Vector2(0, 40);
        var loseScreen = l.Hud("LoseScreen", null, 0.5f, 0.55f, 400, 200, "LosePanel");
        var fail = l.Make("FailMark", loseScreen);
        fail.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        Add<FailAn>(fail);
        var timeOverScreen = l.Hud("TimeOverScreen", null, 0.5f, 0.55f, 400, 200, "TimeOverPanel");
        var backScreen = l.Hud("BackScreen", null, 0.5f, 0.5f, 800, 480, "BackPanel");
        // The screens are hidden after their children are made, so the children go inactive with
        // them.
        foreach (var screen in new[] { winScreen, loseScreen, timeOverScreen, backScreen }) screen.SetActiveRecursively(false);
        entry.FowardGui = fowardGui;
        // Street was made without keeping the result, so it is fetched by name.
        entry.Street = l["Street"];
        entry.Gear = gear;
        entry.ManC = manC;
        entry.WinScreen = winScreen;
        entry.LoseScreen = loseScreen;
        entry.TimeOverScreen = timeOverScreen;

        var game = l.Make("Game");
        Add<AudioSource>(game);
        var gameStart = Add<GameStart>(game);
        gameStart.countdown3 = Tex("countdown3");
        gameStart.countdown2 = Tex("countdown2");
        gameStart.CollectSound = Clip("CollectSound");
        gameStart.Button1Pos = new Vector2(400, 200);
        gameStart.Button1Size = new Vector2(128, 128);
        var hbar = Add<Hbar>(game);
        hbar.TimeOk = 60;
        hbar.pos = new Vector2(780, 20);
        hbar.size = new Vector2(300, 24);
        hbar.progressBarEmpty = Tex("BarEmpty");
        hbar.progressBarEmpty2 = Tex("BarEmpty2");
        hbar.progressBarFull = Tex("BarFull");
        var menu = Add<GameMenu>(game);
        menu.MenuGui = Tex("MenuButton");
        menu.RetryGui = Tex("RetryButton");
        menu.NextGui = Tex("NextButton");
        menu.ResumeGui = Tex("ResumeButton");
        menu.Button1Pos = new Vector2(250, 300);
        menu.Button2Pos = new Vector2(400, 300);
        menu.Button3Pos = new Vector2(550, 300);
        menu.Button4Pos = new Vector2(400, 200);
        menu.Button1Size = new Vector2(120, 60);
        menu.Button2Size = new Vector2(160, 60);
        Add<ParkOk>(game);
        var screens = Add<Screens>(game);
        screens.WinScreen = winScreen;
        screens.LoseScreen = loseScreen;
        screens.TimeOverScreen = timeOverScreen;
        screens.BackScreen = backScreen;
        var music = l.Make("Music");
        Add<AudioSource>(music).isPlaying = true;
        Add<Stopa>(music);

        // The driving model's figure and lights, shown once the car is awake.
        figure.transform.parent = carChange.CarModelB.transform;
        Add<Animation>(figure);
        Add<AudioSource>(figure);
        var progress = Add<LevelProgress>(figure);
        progress.WoSound = Clip("WoSound");
        progress.BoSound = Clip("BoSound");
        progress.NoSound = Clip("NoSound");
        progress.WinObject = winScreen;
        progress.LoseObject = loseScreen;
        progress.TimeOverObject = timeOverScreen;
        var lights = l.Make("Lights", carChange.CarModelB);
        Add<Renderer>(lights);
        var changeLight = Add<ChangeLight>(lights);
        changeLight.materials = new[] { Named<Material>("LightOff"), Named<Material>("LightOn") };
        changeLight.changeInterval = 1;

        // The cameras.
        var camera1 = l.Make("Camera1", null, 0, 3, -8);
        camChange.camera1 = Add<Camera>(camera1);
        var smoothFollow = Add<SmoothFollow>(camera1);
        // SmoothFollow trails the driver while CarEntryController.GetCar is false and the car once
        // GetCar is set.
        smoothFollow.target = driver.transform;
        smoothFollow.target2 = car.transform;
        Add<DeadCam>(camera1);
        var camera2 = l.Make("Camera2", null, 8, 10, -8);
        camChange.camera2 = Add<Camera>(camera2);
        // Camera2 is made switched off, so Camera1 is the one showing at load.
        camChange.camera2.enabled = false;
        Add<Follow>(camera2).target = car.transform;

        // The keyboard vehicle rig, off to the side.
        var rig = l.Make("Rig", null, 20, 0, 0);
        var controller = Add<CarController>(rig);
        controller.frame = l.Make("Frame", rig).transform;
        controller.col = l.Mesh("Col", rig, 0, 0.5f, 0, new Vector3(0.6f, 1, 2)).transform;
        // The Col mesh also gets a renderer, fetched by its name.
        Add<Renderer>(l["Col"]);
        controller.frontFork = l.Make("FrontFork", rig, 0, 0.6f, 0.9f).transform;
        controller.rearCarriage = l.Make("RearCarriage", rig, 0, 0.6f, -0.9f).transform;
        controller.frontWheel = l.Mesh("FrontWheel", rig, 0, 0.3f, 1, new Vector3(0.2f, 0.6f, 0.6f)).transform;
        controller.rearWheel = l.Mesh("RearWheel", rig, 0, 0.3f, -1, new Vector3(0.2f, 0.6f, 0.6f)).transform;
        return l;
    }

    /// <summary>
    /// Works like Make, plus a mesh whose bounds are a box of the given size centred on the object.
    /// For example, size (0.2, 0.6, 0.6) gives min (-0.1, -0.3, -0.3) and max (0.1, 0.3, 0.3).
    /// </summary>
    GameObject Mesh(string name, GameObject parent, float x, float y, float z, Vector3 size)
    {
        var made = Make(name, parent, x, y, z);
        Add<MeshFilter>(made).mesh = new Mesh { name = name, bounds = new Bounds { min = size * -0.5f, max = size * 0.5f } };
        return made;
    }
}
