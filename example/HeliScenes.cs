// The helicopter half's scenes: Scene_Menu, Scene_Tutorial and Scene_Gameplay.
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

public static partial class Scenes
{
    /// <summary>
    /// Builds Scene_Menu. The canvas has two anchors: an on-screen one and an off-screen one at x
    /// 2000. Panels that are not showing are placed at the off-screen position.
    /// </summary>
    private static void Menu()
    {
        Add<_GameManager>("_GameManager").tag = "Manager";
        Add<_DataManager>("_DataManager");
        HeliSound();
        Add<_AdsManager>("_AdsManager");
        GameObject canvas = Go("Canvas");
        // MenuManager and the level-selection panel share these two anchors.
        Transform on = Go("OnCanvas", canvas).transform, away = Go("OffCanvas", canvas).transform;
        away.position = new Vector3(2000f, 0f, 0f);
        MenuManager menu = Add<MenuManager>("MenuManager");
        menu._sampleCanvasPosition = on;
        menu._sampleAwayPosition = away;

        MainMenuViewPresenter main = menu._mainMenu_Panel = Add<MainMenuViewPresenter>("MainMenu", canvas);
        // Btn adds the listeners in order, so the click sound runs before the button's action.
        main.btnPlay = Btn("Play", main.gameObject, menu.Play_Button_Sound, menu.On_Play_Button_Pressed);
        main._removeAds = Btn("RemoveAds", main.gameObject, menu.Play_Button_Sound, menu.Buy_Item);
        main.btnMoreApps = Btn("MoreApps", main.gameObject, menu.Play_Button_Sound, menu.More_Apps);

        LevelSelection_ViewPresenter select = menu._levelSelection_Panel = Add<LevelSelection_ViewPresenter>("LevelSelection", canvas);
        select._sampleCanvasPosition = on;
        select._sampleAwayPosition = away;
        select.Level_Selection_Panel = Go("Levels", select.gameObject);
        select.btn_levels = new Button[10];
        for (int i = 0; i < 10; i++)
        {
            // The index is copied into a local, so each lambda keeps its own level. Capturing i
            // directly would leave every button with 10.
            int level = i;
            Button button = select.btn_levels[i] = Btn("Level" + i, select.Level_Selection_Panel, menu.Play_Button_Sound, () => select.Select_Level(level));
            // Only level 0 starts interactable and without an active Lock child. Levels 1 to 9
            // start locked and are not interactable.
            button.interactable = i == 0;
            Go("Lock", button.gameObject, i > 0);
        }
        select.btn_back = Btn("Back", select.gameObject, menu.Play_Button_Sound, select.On_Back_Pressed);
        select.btn_select = Btn("Select", select.gameObject, menu.Play_Button_Sound, select.OnSelectPress);
        select.Objective_Panel = Add<LevelObjectivePanel_ViewPresenter>("ObjectivePanel", canvas);
        // The objective panel and the locked-level panel start off-screen at away's position.
        select.Objective_Panel.transform.position = away.position;
        select.Objective_Panel._objectiveText = Label("Objective", select.Objective_Panel.gameObject);
        select.Level_Locked_Panel = Go("LockedLevelPanel", canvas);
        select.Level_Locked_Panel.transform.position = away.position;
        // This OK button gets only the panel's handler, with no click sound.
        Btn("OK", select.Level_Locked_Panel, select.Ok_Pressed_LockedLevel);

        menu.Exit_Panel = Go("ExitPanel", canvas);
        menu.Exit_Panel.transform.position = away.position;
        // Yes and No call the same handler with true and false.
        Btn("Yes", menu.Exit_Panel, () => menu.Exit_Panel_Button_Pressed(true));
        Btn("No", menu.Exit_Panel, () => menu.Exit_Panel_Button_Pressed(false));
        menu.Loading_Image = Add<RawImage>("LoadingImage", canvas);
    }

    private static void Tutorial()
    {
        TutorialManager tutorial = Add<TutorialManager>("TutorialManager");
        // Eight objectives in the order shown.
        tutorial._tutorialObjectives = new[]
        {
            "Climb and descend with the up and down buttons.", "Steer with the joystick.", "Press fire to shoot.",
            "Now the jet: tilt forward and back.", "Tilt left and right to turn.", "Press fire to shoot.",
            "Change the weapon.", "Well done! The mission begins."
        };
        ControllersManager controllers = Add<ControllersManager>("ControllersManager");
        // Craft adds the craft as a child of ControllersManager. It then sets the named field on
        // the manager through Engine.Set.
        Craft<HelicopterControllerManager_ViewPresenter>(controllers, "Helicopter", "_helicopterController");
        Craft<AircraftControllerManager_ViewPresenter>(controllers, "Aircraft", "_aircraftController");
        TutorialUIManager tutorialUI = Add<TutorialUIManager>("TutorialUIManager");
        _UIController ui = HeliUI();
        tutorialUI._helicopterPanel = ui._helicopterPanel;
        tutorialUI._aircraftpanel = ui._aircraftPanel;
        // The tutorial reuses HeliUI's two panels and adds its own objective panel under "UI".
        tutorialUI._objectivePanel = Go("ObjectivePanel", ui.gameObject);
        tutorialUI._objectiveText = Label("ObjectiveText", tutorialUI._objectivePanel);
        Btn("OK", tutorialUI._objectivePanel, tutorialUI.Objective_OK_Pressed);
    }

    private static void Gameplay()
    {
        Add<_GameManager>("_GameManager").tag = "Manager";
        _GameplayManager gameplay = Add<_GameplayManager>("_GameplayManager");
        // _DataManager sits on the _GameplayManager object, not on an object of its own.
        gameplay.gameObject.AddComponent<_DataManager>();
        gameplay.SelectedController = eControllerType.Helicopter;
        HeliSound();
        Add<_AdsManager>("_AdsManager");

        ControllersManager controllers = Add<ControllersManager>("ControllersManager");
        GameObject helicopter = Craft<HelicopterControllerManager_ViewPresenter>(controllers, "Helicopter", "_helicopterController");
        GameObject aircraft = Craft<AircraftControllerManager_ViewPresenter>(controllers, "Aircraft", "_aircraftController");
        // The helicopter is tagged "helicopter" and placed 20 units up before Damage runs. Its
        // camera spawn point is placed relative to this position.
        helicopter.tag = "helicopter";
        helicopter.transform.position = new Vector3(0f, 20f, 0f);
        // One crash camera is made a prefab through Engine.Prefab, and both crafts' CollisionEx
        // share it.
        GameObject crashCamera = Engine.Prefab(Go("CrashCamera"));
        crashCamera.AddComponent<Camera>();
        Damage(helicopter, crashCamera);
        Damage(aircraft, crashCamera);

        LevelManager_ViewPresenter levels = gameplay.levelManagerViewPresenter = Add<LevelManager_ViewPresenter>("Levels");
        // Ten children, Level_1 to Level_10, get _currentLevel cast from 0 to 9.
        for (int i = 0; i < 10; i++) Add<Level>("Level_" + (i + 1), levels.gameObject)._currentLevel = (eLevelSelect)i;
        // Child 1 is Level_2, so the objectives and both guns sit under the second level object.
        GameObject objectives = Add<LevelObjectivesManager_ViewPresenter>("Objectives", levels.transform.GetChild(1).gameObject).gameObject;
        // The two guns stand 100 ahead, at x -50 and x 50, and both aim at the helicopter.
        Gun(objectives, "FighterJet", eEnemyTypes.Fighter_Jet, helicopter, new Vector3(-50f, 0f, 100f));
        Gun(objectives, "Tank", eEnemyTypes.Tank, helicopter, new Vector3(50f, 0f, 100f));

        _UIController ui = HeliUI();
        LevelComplete_ViewPresenter complete = Add<LevelComplete_ViewPresenter>("LevelCompletePanel", ui.gameObject);
        // These three buttons get no listeners here.
        complete.next_btn = Btn("Next", complete.gameObject);
        complete.restartLevel_btn = Btn("Restart", complete.gameObject);
        complete.mainMenu_btn = Btn("MainMenu", complete.gameObject);

        GameObject checkpoints = Go("Checkpoints");
        checkpoints.AddComponent<CheckpointManager_ViewPresenter>();
        // Each of the three checkpoints gets a child trigger that carries Checkpoint_Behaviour.
        for (int i = 0; i < 3; i++)
            Collider<Collider>(Go("CheckpointTrigger" + i, Add<Checkpoint>("Checkpoint" + i, checkpoints).gameObject), true).gameObject.AddComponent<Checkpoint_Behaviour>();
        // Water is a trigger tagged "Water". Building is solid, so touching it sends OnCollision
        // messages rather than OnTrigger ones.
        Collider<Collider>(Go("Water", null, true, "Water"), true);
        Collider<Collider>(Go("Building"), false);
    }

    private static void HeliSound()
    {
        _SoundManager sound = Add<_SoundManager>("_SoundManager");
        sound._soundManager_Audio_source = sound.gameObject.AddComponent<AudioSource>();
        // Clips makes numbered blank clips: two menu tracks, one gameplay track, six radio calls
        // and two effects.
        sound.menuSoundsList = Clips("MenuMusic", 2);
        sound.gameplaySoundsList = Clips("GameplayMusic", 1);
        sound.Sfx_RadioCalls = Clips("RadioCall", 6);
        sound.Other_Sfx = Clips("Effect", 2);
    }

    private static GameObject Craft<T>(ControllersManager controllers, string name, string field) where T : Component
    {
        T craft = Add<T>(name, controllers.gameObject);
        Engine.Set(controllers, field, craft);
        return craft.gameObject;
    }

    private static void Damage(GameObject craft, GameObject crashCamera)
    {
        // Each craft gets a solid collider, so touching it with another solid collider sends
        // collisions.
        Collider<Collider>(craft, false);
        craft.AddComponent<Rigidbody>();
        AudioSource audio = craft.AddComponent<AudioSource>();
        PlayerDamage damage = craft.AddComponent<PlayerDamage>();
        damage._hitSmokePs = Add<ParticleSystem>("Smoke", craft);
        damage._hitFirePs = Add<ParticleSystem>("Fire", craft);
        CollisionEx crash = craft.AddComponent<CollisionEx>();
        crash._cameraPrefab = crashCamera;
        crash._cameraSpawnPosition = Go("CameraSpawn", craft).transform;
        // The spawn point is 5 up and 10 back from the craft's position at build time. For the
        // helicopter at (0, 20, 0) that gives (0, 25, -10).
        crash._cameraSpawnPosition.position = craft.transform.position + new Vector3(0f, 5f, -10f);
        // The explosion's particle object starts inactive. Engine.Set fills CollisionEx's
        // non-public fields.
        Engine.Set(crash, "explosion_ps", Add<ParticleSystem>("Explosion", craft, false));
        Engine.Set(crash, "explosion_sfx", Clip("Explosion"));
        Engine.Set(crash, "audio_source", audio);
    }

    private static void Gun(GameObject parent, string name, eEnemyTypes type, GameObject target, Vector3 position)
    {
        StaticEnemyFiringManager gun = Add<StaticEnemyFiringManager>(name, parent);
        gun._enemyType = type;
        gun._target = target;
        gun.transform.position = position;
        // Each gun gets a child "Cannon" as its pivot.
        gun._canonPivot = Go("Cannon", gun.gameObject).transform;
    }

    /// <summary>The object "UI" with the helicopter and aircraft panels as its children.</summary>
    private static _UIController HeliUI()
    {
        // "UI" is made at the scene root, and both panels go under it.
        _UIController ui = Add<_UIController>("UI");
        Heli_Panel_ViewPresenter heli = ui._helicopterPanel = Add<Heli_Panel_ViewPresenter>("HelicopterPanel", ui.gameObject);
        heli._fireButton = Btn("Fire", heli.gameObject);
        heli._controllerSwitch_button = Btn("SwitchController", heli.gameObject);
        heli._joystickObject = Go("Joystick", heli.gameObject);
        heli._upDownButtons = Go("UpDownButtons", heli.gameObject);
        // waypoint_mesh is made at the scene root, not under the panel.
        heli.waypoint_mesh = Go("Waypoint");
        AircraftPanel_ViewPresenter jet = ui._aircraftPanel = Add<AircraftPanel_ViewPresenter>("AircraftPanel", ui.gameObject);
        jet._fireButton = Btn("JetFire", jet.gameObject);
        jet._changeWeaponButton = Btn("ChangeWeapon", jet.gameObject);
        jet._changeCameraButton = Btn("ChangeCamera", jet.gameObject);
        jet._horizontalTiltControls = Go("HorizontalTilt", jet.gameObject);
        jet._verticalTiltControls = Go("VerticalTilt", jet.gameObject);
        return ui;
    }
}
