// The hero half's scenes: Scene_MainMenu, Scene_LevelSelection, Scene_GameplayMonster and
// Scene_FreeRoam. Each holds GameManager and SoundManager, as the game's scenes do so that each
// can be played on its own; a scene loaded later destroys its copies.
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

public static partial class Scenes
{
    private static void HeroManagers()
    {
        // Scene_MainMenu, Scene_LevelSelection and both gameplay scenes through HeroRig call this
        // method.
        Add<GameManager>("GameManager");
        SoundManager sound = Add<SoundManager>("SoundManager");
        sound.gameObject.AddComponent<AudioSource>();
        // Blank clips named after their use.
        sound.buttonClick = Clip("ButtonClick");
        sound.levelFailed = Clip("LevelFailed");
        sound.enemy1Die = Clip("Enemy1Die");
        sound.enemy2Die = Clip("Enemy2Die");
    }

    private static GameObject RectObject(string name, GameObject parent)
    {
        // Unlike Go, this object gets a RectTransform. It is parented with worldPositionStays
        // false, so its local values are kept.
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    private static void MainMenu()
    {
        HeroManagers();
        MainView view = Add<MainView>("MainView");
        view.title = Go("Title", view.gameObject);
        // The title starts at y 900, and its end point is at y 500.
        view.title.transform.position = new Vector3(0f, 900f, 0f);
        view.titleEndPoint = (RectTransform)RectObject("TitleEndPoint", view.gameObject).transform;
        view.titleEndPoint.position = new Vector3(0f, 500f, 0f);
        view.quitPopup = RectObject("QuitPopup", view.gameObject);
        // The quit popup is hidden by zero scale, not by deactivation, so it stays active.
        view.quitPopup.transform.localScale = Vector3.zero;
        Btn("QuitNo", view.quitPopup, view.OnQuitNoButtonClicked);
        Btn("QuitYes", view.quitPopup, view.OnQuitYesButtonClicked);
        view.SoundOn = Go("SoundOn", view.gameObject);
        // SoundOn starts active and SoundOff inactive.
        view.SoundOff = Go("SoundOff", view.gameObject, false);
        Btn("Play", view.gameObject, view.OnPlayButtonClicked);
        Btn("Sound", view.gameObject, view.OnSoundButtonClicked);
        Btn("RateUs", view.gameObject, view.OnRateUsButtonClicked);
        Btn("Privacy", view.gameObject, view.OnPrivacyPolicyButtonClicked);
    }

    private static void LevelSelection()
    {
        HeroManagers();
        LevelSelect select = Add<LevelSelect>("LevelSelect");
        select.lockList = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // A level button carries its 1-based number as its tag.
            Button level = Btn("Level" + (i + 1), select.gameObject);
            // The tags run "1" to "10". FreeRoam below keeps Go's default tag "Untagged".
            level.tag = (i + 1).ToString();
            // level is declared inside the loop, so each listener passes its own button.
            level.onClick.AddListener(() => select.OnLevelSelectCallback(level.gameObject));
            select.lockList[i] = Go("Lock", level.gameObject);
        }
        Button freeRoam = Btn("FreeRoam", select.gameObject);
        freeRoam.onClick.AddListener(() => select.OnLevelSelectCallback(freeRoam.gameObject));
        Btn("Back", select.gameObject, select.OnBackButtonClicked);
        // LoadingBg starts inactive.
        select.LoadingBg = Go("LoadingBg", select.gameObject, false);
    }

    private static void GameplayMonster()
    {
        AnimationSwitching hero = HeroRig();
        LevelManager levels = Add<LevelManager>("LevelManager");
        GameObject canvas = Go("Canvas");
        levels.UI_Panel = Go("HUD", canvas);
        levels.TimerText = Label("Timer", levels.UI_Panel);
        Btn("Pause", levels.UI_Panel, levels.OnPauseButtonClicked);
        Btn("RateUs", levels.UI_Panel, levels.ShowRateUsPopup);
        // Only the Skip button's GameObject is stored.
        levels.SkipStoryButton = Btn("Skip", canvas, levels.OnSkipStoryCallback).gameObject;
        levels.LoadingBg = Go("LoadingBg", canvas, false);
        GameObject completed = Go("CompletedPopup", canvas, false), failed = Go("FailedPopup", canvas, false);
        GameObject paused = Go("PausedPopup", canvas, false), rateUs = Go("RateUsPopup", canvas, false), ok = Go("OKPopup", canvas, false);
        // By index: 0 completed, 1 failed, 2 paused, 3 rate us, 4 ok. All five start inactive.
        levels.PopupsList = new[] { completed, failed, paused, rateUs, ok };
        Btn("Next", completed, levels.OnNextLevelButtonClicked);
        Btn("MainMenu", completed, levels.OnMainMenuButtonClicked);
        levels._gameOverText = Label("GameOverText", failed);
        Btn("Restart", failed, levels.OnRestartLevelButtonClicked);
        Btn("MainMenu", failed, levels.OnMainMenuButtonClicked);
        Btn("Resume", paused, levels.OnResumeButtonClicked);
        Btn("Restart", paused, levels.OnRestartLevelButtonClicked);
        Btn("MainMenu", paused, levels.OnMainMenuButtonClicked);
        Btn("Rate", rateUs, levels.OnRateUsButtonClicked);
        Btn("Later", rateUs, levels.OnLaterButtonClicked);
        Btn("OK", ok, levels.OnOkButtonClicked);

        levels.LevelsList = new GameObject[10];
        levels.StoryLevels = new GameObject[10];
        levels.LevelsMissionTarget = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Level objects sit at the scene root, while story and mission objects sit under the
            // canvas. All of them start inactive.
            levels.LevelsList[i] = Go("Level" + (i + 1), null, false);
            levels.StoryLevels[i] = Go("Story" + (i + 1), canvas, false);
            // Each story has two inactive slides, white with alpha 0.
            for (int slide = 1; slide <= 2; slide++) Add<RawImage>("Slide" + slide, levels.StoryLevels[i], false).color = new Color(1f, 1f, 1f, 0f);
            levels.LevelsMissionTarget[i] = Go("Mission" + (i + 1), canvas, false);
            Btn("MissionOK", levels.LevelsMissionTarget[i], levels.OKLevelsMissionTarget);
        }
        // Levels 1 to 5 are played. Level 1's two enemies run to the car; the others follow a route to its end.
        for (int i = 0; i < 5; i++)
        {
            // Only levels 1 to 5 get LevelsData; levels 6 to 10 stay empty objects.
            LevelsData data = levels.LevelsList[i].AddComponent<LevelsData>();
            data.Player = hero.gameObject;
            data.PlayerPoint = Go("PlayerPoint", levels.LevelsList[i]).transform;
            // The player point's x is 10 times i. For level 3, with i at 2, that gives (20, 0, 5).
            data.PlayerPoint.position = new Vector3(10f * i, 0f, 5f);
            data.Enemies = new GameObject[i == 0 ? 2 : 1];
            for (int e = 0; e < data.Enemies.Length; e++)
            {
                // Enemies are tagged "Enemy", start with 100 health and have solid colliders.
                GameObject enemy = data.Enemies[e] = Go("Enemy" + (e + 1), levels.LevelsList[i], true, "Enemy");
                enemy.AddComponent<Enemy>().Health = 100f;
                enemy.AddComponent<Animator>();
                enemy.AddComponent<SWS.splineMove>();
                Collider<Collider>(enemy, false);
            }
            Collider<Collider>(Go("RouteEnd", levels.LevelsList[i]), true).gameObject.AddComponent<CarFinalPoint>();
        }
        // Only level 1 has the car, which is a trigger.
        Collider<Collider>(Go("Car", levels.LevelsList[0]), true).gameObject.AddComponent<CarMissions>();
    }

    private static void FreeRoam()
    {
        HeroRig();
        // Each hint is a trigger under ControlsTutorial, and HintManagement holds its message.
        ControlsTutorial tutorial = Add<ControlsTutorial>("ControlsTutorial");
        Hint(tutorial, "Hint1", "Tap the spider button to change form.");
        Hint(tutorial, "Hint2", "Hold the stick forward to walk.");
        // A wall ahead of the hero: the orbit camera turned to face it pulls in before it.
        Transform wall = Collider<Collider>(Go("Wall"), false).transform;
        wall.position = new Vector3(0f, 1.5f, 2.25f);
        // The wall's centre is 1.5 up and 2.25 ahead, scaled 4 × 3 × 0.3.
        wall.localScale = new Vector3(4f, 3f, 0.3f);
    }

    private static void Hint(ControlsTutorial tutorial, string name, string message)
    {
        Collider<Collider>(Go(name, tutorial.gameObject), true).gameObject.AddComponent<HintManagement>().message = message;
    }

    /// <summary>
    /// The hero in robot form: AnimationSwitching with the spider, the robot and the flying robot,
    /// the orbit camera "Main Camera", and the object "UI" with the fade and the form panels.
    /// </summary>
    private static AnimationSwitching HeroRig()
    {
        // The hero scenes get their managers through this call.
        HeroManagers();
        AnimationSwitching hero = Add<AnimationSwitching>("AnimationSwitching");
        // The camera sits at the scene root, tagged "MainCamera".
        GameObject camera = Go("Main Camera", null, true, "MainCamera");
        camera.AddComponent<Camera>();

        // The spider starts inactive. The robot starts active, tagged "Player".
        GameObject spider = hero.Spider = Go("Spider", hero.gameObject, false);
        spider.AddComponent<Animator>();
        spider.AddComponent<CharacterController>();
        spider.AddComponent<CapsuleCollider>();
        spider.AddComponent<SpiderController>();
        Collider<Collider>(Go("SpiderAttackZone", spider), true).gameObject.AddComponent<SpiderAttack>();

        GameObject robot = hero.AnimationRobot = Go("AnimationRobot", hero.gameObject, true, "Player");
        robot.AddComponent<Animator>();
        robot.AddComponent<Rigidbody>();
        robot.AddComponent<CapsuleCollider>();
        // GenericBehaviour.Awake reads playerCamera from the BasicBehaviour on the same object. A
        // GenericBehaviour must therefore be added only after this line.
        robot.AddComponent<BasicBehaviour>().playerCamera = camera.transform;
        AimBehaviour aim = robot.AddComponent<AimBehaviour>();
        aim._missileWeapon = Go("MissileWeapon", robot).transform;
        // Both the crosshair and the fade texture are blank 100 × 100 textures.
        aim.crosshair = Blank("Crosshair");
        hero.FlyingRobot = Go("FlyingRobot", hero.gameObject, false);
        hero.RandomGameObject = Go("RandomGameObject", hero.gameObject);
        hero._minimap = Add<bl_MiniMap>("MiniMap");
        // The minimap follows the robot.
        hero._minimap.m_Target = robot;

        ThirdPersonOrbitCam orbit = camera.AddComponent<ThirdPersonOrbitCam>();
        // The orbit camera starts on the robot and also holds the spider's transform.
        orbit.player = orbit.RobotPlayer = robot.transform;
        orbit.SpiderPlayer = spider.transform;

        GameObject ui = Go("UI");
        ui.AddComponent<_UIController>();
        Fading fading = ui.AddComponent<Fading>();
        fading.fader = Add<Image>("Fader", ui);
        fading.fadeOutTexture = Blank("FadeTexture");

        // The spider panel starts inactive, and the robot panel starts active.
        hero.SpiderUIPanel = Go("SpiderPanel", ui, false);
        Btn("Walk", hero.SpiderUIPanel, hero.SpiderWalkAnim);
        Btn("Run", hero.SpiderUIPanel, hero.SpiderRunAnim);
        Btn("Idle", hero.SpiderUIPanel, hero.SpiderIdleAnim);
        Btn("Attack", hero.SpiderUIPanel, hero.SpiderFrontAttackAnim);
        Btn("SideAttack", hero.SpiderUIPanel, hero.SpiderLeftRightAttack);
        Btn("ToRobot", hero.SpiderUIPanel, hero.ChangeToFlyingRobot);
        RobotPanelManager_ViewPresenter panels = Add<RobotPanelManager_ViewPresenter>("RobotPanel", ui);
        hero.RobotUIPanel = panels.gameObject;
        GameObject main = Go("MainPanel", panels.gameObject), aimPanel = Go("AimPanel", panels.gameObject);
        // Engine.Set fills the panel manager's non-public fields.
        Engine.Set(panels, "_mainPanelGO", main);
        Engine.Set(panels, "_aimPanelGO", aimPanel);
        Engine.Set(panels, "_flyPanelGO", Go("FlyPanel", panels.gameObject));
        Btn("ToSpider", main, hero.ChangeRobotToSPider);
        // Aim and AimOff both call aim.Aim.
        Btn("Aim", main, aim.Aim);
        Btn("AimOff", aimPanel, aim.Aim);
        return hero;
    }
}
