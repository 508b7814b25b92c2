// The scripts that no scene of src/ loads, each set up as a scene would set it up, on an empty scene.
using System;
using System.Linq;
using _CustomUtilities;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class UnscenedTests : PlayTest
{
    /// <summary>
    /// Runs after the base constructor has started the game, so each test begins on the empty
    /// "Unscened" scene.
    /// </summary>
    public UnscenedTests()
    {
        Engine.Load("Unscened");
    }

    /// <summary>
    /// Parents a new object and sets its active state; the particle objects below start inactive,
    /// so the tests can see them switched on.
    /// </summary>
    private static GameObject Child(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Gives each loop its own object and source, so one loop playing doesn't show up on another.
    /// </summary>
    private static AudioSource Source() { return new GameObject("Loop").AddComponent<AudioSource>(); }

    [Fact]
    public void SoundLoopsStartAndStopAndOneShotsSkipUnassignedClips()
    {
        SoundManager sound = new GameObject("Sound", typeof(AudioSource)).AddComponent<SoundManager>();
        AudioSource[] loops = { sound.afterBurner = Source(), sound.robotWalking = Source(), sound.spiderAttack = Source(), sound.spiderWalkRun = Source(), sound.weaponSwitch = Source() };
        Action<bool>[] play = { sound.PlayAfterBurnerLoop, sound.PlayrobotWalkingLoop, sound.PlayspiderAttackLoop, sound.PlayspiderWalkRunLoop, sound.PlayweaponSwitchLoop };
        // Each loop is started twice to check that a repeated start leaves it playing; Single then
        // checks that the earlier loops were stopped.
        for (int i = 0; i < loops.Length; i++)
        {
            play[i](true);
            play[i](true);
            Assert.True(loops[i].isPlaying);
            Assert.Single(loops, l => l.isPlaying);
            play[i](false);
            Assert.False(loops[i].isPlaying);
        }
        // Four clips are assigned, but the button click is played a second time with its clip set
        // to null; the recorded one-shots still equal these four in order, so the unassigned clip
        // adds nothing.
        AudioClip[] clips = { sound.buttonClick = new AudioClip(), sound.levelFailed = new AudioClip(), sound.enemy2Die = new AudioClip(), sound.enemy1Die = new AudioClip() };
        sound.PlayButtonClickSound();
        sound.PlaylevelFailedSound();
        sound.Playenemy2DieSound();
        sound.Playenemy1DieSound();
        sound.buttonClick = null;
        sound.PlayButtonClickSound();
        Assert.Equal(clips, sound.GetComponent<AudioSource>().oneShots);
        AudioSource background = sound.backgroundLoop = Source();
        sound.SetBackgroundMusicVolume(0.3f);
        sound.SetBackgroundMusicPitch(1.5f);
        // Volume and pitch go to the background source only; the afterburner loop keeps its volume
        // of 1.
        Assert.Equal((0.3f, 1.5f, 1f), (background.volume, background.pitch, loops[0].volume));
    }

    [Fact]
    public void SceneLoadsAsynchronouslyOrWaitsAtNinetyPercentForTheKey()
    {
        // Two empty scenes the loads below can switch to.
        Engine.Register("A", () => { });
        Engine.Register("B", () => { });
        // With the last argument true, the load completes within 0.04 seconds of frames without
        // any key.
        _SceneManager.Instance.LoadNewSceneAsychronous("A", KeyCode.Escape, true);
        Engine.Run(0.04f);
        Assert.Equal("A", Engine.SceneName);
        // With false, the load by index 9 reports 100% and waits; it ends in scene B only after
        // Escape is pressed and a frame runs.
        _SceneManager.Instance.LoadNewSceneAsychronous(9, KeyCode.Escape, false);
        Engine.Run(0.2f);
        Assert.Equal("A", Engine.SceneName);
        Assert.True(Logged("Loading progress: 100%") && Logged("Tap to start..."));
        Input.Press("Escape");
        Engine.Step();
        Input.Release("Escape");
        Assert.Equal("B", Engine.SceneName);
    }

    [Fact]
    public void SingletonIsFoundOrMadeAndOnlyTheFirstLivesOn()
    {
        _EventManager first = null;
        // Captures the component made when scene S loads, so the test can compare it with
        // Instance.
        Engine.Register("S", () => first = new GameObject("Events").AddComponent<_EventManager>());
        Load("S");
        Assert.Same(first, _EventManager.Instance);
        GameObject copy = new GameObject("Copy");
        // A second component; after one frame its object is gone, which Unity's bool conversion
        // reports as false.
        copy.AddComponent<_EventManager>();
        Engine.Step();
        Assert.False(copy);
        // The first instance survives loading another scene and is still what Instance returns.
        Load("Next");
        Assert.True(first);
        Assert.Same(first, _EventManager.Instance);
    }

    [Fact]
    public void CarExplosionStopsTheCarAndBurnsItAndItsDirectChildren()
    {
        GameObject car = new GameObject("Car", typeof(AudioSource), typeof(MeshRenderer), typeof(SWS.splineMove));
        // Door is a direct child of the car; Handle is a grandchild, beneath Door.
        MeshRenderer part = Child("Door", car).AddComponent<MeshRenderer>(), inner = Child("Handle", part.gameObject).AddComponent<MeshRenderer>();
        TrafficVehicleManager traffic = car.AddComponent<TrafficVehicleManager>();
        traffic._carAlarm = new AudioClip();
        traffic._burnedCarMaterial = new Material();
        traffic._explosionPS = Child("Explosion", car, false);
        traffic._trafficPS = Child("Smoke", car, false);
        // One frame so the car's components finish their setup before the explosion.
        Engine.Step();
        traffic.Car_Explosion();
        Assert.False(car.GetComponent<SWS.splineMove>().moving);
        // The alarm clip is played once as a one-shot on the car's own source.
        Assert.Equal(new[] { traffic._carAlarm }, car.GetComponent<AudioSource>().oneShots);
        Assert.True(traffic._explosionPS.activeSelf && traffic._trafficPS.activeSelf);
        Assert.Same(traffic._burnedCarMaterial, car.GetComponent<MeshRenderer>().material);
        Assert.Same(traffic._burnedCarMaterial, part.material);
        // The grandchild keeps no material, so only the car and its direct children are burned.
        Assert.Null(inner.material);
    }

    [Fact]
    public void WalkerStopsForABusOrTruckAheadAndFailsTheLevelOncePerEnable()
    {
        GameObject human = new GameObject("Human", typeof(Animation), typeof(SWS.splineMove), typeof(AudioSource), typeof(CapsuleCollider), typeof(_HumanManager));
        // The bus stands 8 units ahead on z, where the walker should stop for it.
        GameObject bus = new GameObject("Bus", typeof(CapsuleCollider)) { tag = "Bus" };
        bus.transform.position = new Vector3(0f, 0f, 8f);
        Func<string, float, bool> walker = (clip, speed) => human.GetComponent<Animation>().IsPlaying(clip) && human.GetComponent<SWS.splineMove>().speed == speed;
        Engine.Step();
        Assert.True(walker("idle", 0f));
        // Moving the bus 20 units to the side clears the way, and the walker resumes its walk at
        // speed 1.
        bus.transform.position = new Vector3(20f, 0f, 8f);
        Engine.Step();
        Assert.True(walker("walk", 1f));
        bus.transform.position = new Vector3(0f, 0f, 8f);
        bus.tag = "Truck";
        Engine.Step();
        Assert.True(walker("idle", 0f));
        int failed = 0;
        Action count = () => failed++;
        _EventManager.OnLevelFailed += count;
        AudioSource audio = human.GetComponent<AudioSource>();
        // Stops the audio, retags the bus, sends a collision and returns whether a sound started,
        // so each hit is checked on its own.
        Func<string, bool> hit = tag =>
        {
            audio.Stop();
            bus.tag = tag;
            human.SendMessage("OnCollisionEnter", new Collision(bus.GetComponent<Collider>()));
            return audio.isPlaying;
        };
        Assert.False(hit("Untagged"));
        // Both tags play the sound, but the failure count stays at 1, so the level fails only
        // once.
        Assert.True(hit("Bus") && hit("Truck"));
        Assert.Equal(1, failed);
        // Disabling and re-enabling the walker lets the next hit fail the level again.
        human.SetActive(false);
        human.SetActive(true);
        Assert.True(hit("Bus"));
        Assert.Equal(2, failed);
        // The event is static and shared with later tests, so the counter is removed.
        _EventManager.OnLevelFailed -= count;
    }

    [Fact]
    public void BillboardFacesItsCameraOrTheMainOne()
    {
        // Only the first camera is tagged MainCamera; the second is used only when a billboard is
        // bound to it.
        Camera main = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.GetComponent<Camera>(), other = new GameObject("Other", typeof(Camera)).GetComponent<Camera>();
        main.transform.rotation = Quaternion.Euler(30f, 90f, 0f);
        other.transform.rotation = Quaternion.Euler(-20f, -45f, 10f);
        CameraFacingBillboard free = new GameObject("Free").AddComponent<CameraFacingBillboard>(), bound = new GameObject("Bound").AddComponent<CameraFacingBillboard>();
        bound.active_camera = other;
        free.transform.position = new Vector3(3f, 1f, 2f);
        Engine.Step();
        // Compares forward and up vectors only, because the billboards sit at other positions than
        // their cameras.
        Func<Transform, Transform, bool> same = (a, b) => a.forward == b.forward && a.rotation * Vector3.up == b.rotation * Vector3.up;
        Assert.True(same(free.transform, main.transform));
        Assert.True(same(bound.transform, other.transform));
    }

    [Fact]
    public void RotateCameraOrbitsItsPointAtItsSpeed()
    {
        _RotateCamera orbit = new GameObject("Camera").AddComponent<_RotateCamera>();
        // The point is at (1, 2, 3) and the camera 10 units along +x from it.
        orbit._point = new GameObject("Point").transform;
        orbit._point.position = new Vector3(1f, 2f, 3f);
        orbit.transform.position = new Vector3(11f, 2f, 3f);
        orbit._rotateSpeed = 90f;
        Engine.Run(1f);
        // At 90 degrees a second for one second, a quarter turn moves the offset (10, 0, 0) to (0,
        // 0, -10), which puts the camera at (1, 2, -7).
        Assert.Equal("(1.00, 2.00, -7.00)", orbit.transform.position.ToString());
    }

    [Fact]
    public void FpsLabelShowsTheAveragedFrameTimeAndRate()
    {
        new GameObject("FPS").AddComponent<FPSDisplay>();
        Engine.Run(0.04f);
        // After 0.04 seconds the one drawn label gives the averaged frame time and its rate, where
        // 1000 / 3.8 is about 263.
        Assert.Equal(("3.8 ms (263 fps)", 28f), (GUI.drawn.Single().text, GUI.drawn.Single().position.height));
    }

    [Fact]
    public void EdgeLoopFollowsTheOrthographicMainCameraOnly()
    {
        // Each call makes a new object, so each check sees a fresh setup against the current
        // camera.
        Func<EdgeCollider2D> edge = () => new GameObject("Edge").AddComponent<ScreenEdgeCollider>().GetComponent<EdgeCollider2D>();
        Assert.Null(edge());
        Assert.True(Logged("Camera.main not found"));
        Camera camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.GetComponent<Camera>();
        camera.transform.position = new Vector3(1f, 2f, -10f);
        // A perspective main camera also leaves no collider, and the reason is logged.
        Assert.Null(edge());
        Assert.True(Logged("Camera.main is not Orthographic"));
        camera.orthographic = true;
        // Centred on the camera at (1, 2): half-width 8.89 and half-height 5, with the first
        // corner repeated at the end to close the loop.
        Assert.Equal("(-7.89, -3.00) (-7.89, 7.00) (9.89, 7.00) (9.89, -3.00) (-7.89, -3.00)", string.Join(" ", edge().points));
    }

    [Fact]
    public void GizmoDrawsARedSphereForCenterOfMassElseAYellowWireCube()
    {
        // The object named COM draws a red sphere of size 0.01 at its position; the other draws a
        // yellow wire cube of size 1 at the origin.
        new GameObject("COM").AddComponent<Gizmo>().transform.position = new Vector3(1f, 2f, 3f);
        new GameObject("Wheel").AddComponent<Gizmo>();
        Engine.Step();
        Assert.Equal(new[] { ("sphere", Color.red, new Vector3(1f, 2f, 3f), Vector3.one * 0.01f), ("wire cube", Color.yellow, Vector3.zero, Vector3.one) }, Gizmos.drawn);
    }

    [Fact]
    public void RateUsOpensTheStorePageOfItsAndroidIdOnly()
    {
        RateUs rate = new GameObject("Rate").AddComponent<RateUs>();
        // Without an id this click opens nothing, so exactly one URL is logged.
        rate.OnClick();
        rate.AndroidBundleID = "com.robot.game";
        rate.OnClick();
        Assert.Equal(new[] { "Application.OpenURL: market://details?id=com.robot.game" }, log.Where(l => l.Contains("OpenURL")));
    }

    [Fact]
    public void EnemyHealthTakesTheDamageAndBleedsAtZero()
    {
        Enemy enemy = new GameObject("Enemy").AddComponent<Enemy>();
        enemy._bloodSpatPS = Child("Blood", enemy.gameObject, false).AddComponent<ParticleSystem>();
        enemy.Health = 100f;
        // 30 damage from 100 leaves health above zero, so the blood stays inactive; a further 70
        // reaches 0 and switches it on.
        enemy.setEnemyHealth(30f);
        Assert.False(enemy._bloodSpatPS.gameObject.activeSelf);
        enemy.setEnemyHealth(70f);
        Assert.Equal(0f, enemy.Health);
        Assert.True(enemy._bloodSpatPS.gameObject.activeSelf);
    }

    [Fact]
    public void RobotModesShowOnePanelAndReturnToThePreviousOne()
    {
        RobotPanelManager_ViewPresenter robot = new GameObject("Robot Panel").AddComponent<RobotPanelManager_ViewPresenter>();
        GameObject[] panels = { new GameObject("Main"), new GameObject("Aim"), new GameObject("Fly") };
        // The panels are set through Engine.Set, so the test can supply its own objects.
        Engine.Set(robot, "_mainPanelGO", panels[0]);
        Engine.Set(robot, "_aimPanelGO", panels[1]);
        Engine.Set(robot, "_flyPanelGO", panels[2]);
        Func<string> shown = () => string.Join(",", panels.Where(p => p.activeSelf).Select(p => p.name));
        Engine.Step();
        Assert.Equal("Main", shown());
        robot.Aim_Mode(true);
        Assert.Equal("Aim", shown());
        robot.Aim_Mode(false);
        Assert.Equal("Main", shown());
        robot.Fly_Mode(true);
        Assert.Equal("Fly", shown());
        robot.Normal_Mode(true);
        Assert.Equal("Main", shown());
        // Leaving normal mode goes back to the panel shown before it, here Fly, and not to Main.
        robot.Normal_Mode(false);
        Assert.Equal("Fly", shown());
        robot.Aim_Mode(true);
        robot.Fly_Mode(true);
        // Leaving fly mode returns to Aim, the panel shown just before Fly.
        robot.Fly_Mode(false);
        Assert.Equal("Aim", shown());
    }
}
