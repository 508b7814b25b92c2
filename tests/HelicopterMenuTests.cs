// The helicopter half's start: the splash, Scene_Menu and Scene_Tutorial, played through the example.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class HelicopterMenuTests : PlayTest
{
    [Fact]
    public void SplashLoadsTheMenuAfterAFifthOfASecond()
    {
        // The scene is still the splash at 0.18 s and the menu by 0.2 s.
        Do("wait 0.18");
        Assert.Equal("Scene_Splash", Engine.SceneName);
        Do("wait 0.02");
        Assert.Equal("Scene_Menu", Engine.SceneName);
    }

    [Fact]
    public void MenuOpensOnTheMainPanel()
    {
        // At start only the main panel is present, and the game state is MainMenu.
        Load("Scene_Menu");
        Assert.NotNull(Go("MainMenu"));
        Assert.Null(Go("LevelSelection"));
        Assert.Null(Go("LoadingImage"));
        Assert.Equal(eGameState.MainMenu, Find<_GameManager>().currentGameState);
    }

    [Fact]
    public void PlayShowsTheUnlockedLevelsAndBackReturns()
    {
        // Play logs the menu ad, switches the music to menuSoundsList[1], and moves the state to
        // LevelSelection.
        PlayerPrefs.SetInt("LevelsUnlocked", 2);
        Load("Scene_Menu");
        Do("tap Play");
        Assert.True(Logged("*** MENU ADS SHOWN ***"));
        AudioSource music = Find<_SoundManager>()._soundManager_Audio_source;
        Assert.Equal(Find<_SoundManager>().menuSoundsList[1], music.clip);
        Assert.True(music.isPlaying);
        Assert.Equal(eGameState.LevelSelection, Find<_GameManager>().currentGameState);
        Button[] levels = Find<LevelSelection_ViewPresenter>().btn_levels;
        // A saved LevelsUnlocked of 2 makes indexes 0 to 2 interactable. Child 0 is active on each
        // of the other seven buttons, 3 to 9.
        Assert.Equal(new[] { 0, 1, 2 }, Enumerable.Range(0, 10).Where(i => levels[i].interactable));
        Assert.Equal(new[] { 3, 4, 5, 6, 7, 8, 9 }, Enumerable.Range(0, 10).Where(i => levels[i].transform.GetChild(0).gameObject.activeSelf));
        Do("tap Back");
        Assert.NotNull(Go("MainMenu"));
        Assert.Null(Go("LevelSelection"));
    }

    [Fact]
    public void LevelChoiceIsSavedAndSelectLoadsTheTutorialOnce()
    {
        // Level3 saves 3 as CurrentLevelNo. The first Select goes through the tutorial; once the
        // tutorial has been loaded, a second Select goes straight to Scene_Gameplay.
        PlayerPrefs.SetInt("LevelsUnlocked", 3);
        Load("Scene_Menu");
        Do("tap Play", "tap Level3");
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevelNo"));
        // Calling onClick directly shows LoadingImage at once. The scene becomes Scene_Tutorial
        // only after Engine.Step.
        Go("Select").GetComponent<Button>().onClick.Invoke();
        Assert.NotNull(Go("LoadingImage"));
        Engine.Step();
        Assert.Equal("Scene_Tutorial", Engine.SceneName);
        Do("wait 0.02");
        Load("Scene_Menu");
        Do("tap Play", "tap Select");
        Assert.Equal("Scene_Gameplay", Engine.SceneName);
    }

    [Fact]
    public void ExitPanelMoreAppsLockedPanelAndButtonSounds()
    {
        Load("Scene_Menu");
        Transform exit = Go("ExitPanel").transform, away = Go("OffCanvas").transform;
        // Escape logs the menu ad and slides ExitPanel in. At 0.18 s it is part-way (x between 1
        // and 1999), and by 0.38 s it sits at the origin. No returns it to OffCanvas's position
        // within 0.4 s.
        Do("key escape");
        Assert.True(Logged("*** MENU ADS SHOWN ***"));
        Do("wait 0.18");
        Assert.InRange(exit.position.x, 1f, 1999f);
        Do("wait 0.2");
        Assert.Equal(Vector3.zero, exit.position);
        Do("tap No", "wait 0.4");
        Assert.Equal(away.position, exit.position);
        _SoundManager sound = Find<_SoundManager>();
        // MoreApps opens the store search and plays Other_Sfx[0], the only one-shot so far.
        Do("tap MoreApps");
        Assert.True(Logged("Application.OpenURL: market://search?q=pub:Example+Games"));
        Assert.Equal(new[] { sound.Other_Sfx[0] }, sound._soundManager_Audio_source.oneShots);
        Do("tap Play");
        // Both panels are placed by hand at a known start. OK sends LockedLevelPanel to
        // OffCanvas's position and brings Levels to the origin within 0.4 s, playing Other_Sfx[1].
        Transform locked = Go("LockedLevelPanel").transform, levels = Go("Levels").transform;
        locked.position = Vector3.zero;
        levels.position = away.position;
        Do("tap OK", "wait 0.4");
        Assert.Equal(away.position, locked.position);
        Assert.Equal(Vector3.zero, levels.position);
        Assert.Equal(sound.Other_Sfx[1], sound._soundManager_Audio_source.oneShots.Last());
        // Back from the level selection opens the exit panel, and Yes quits: Application.Quit is
        // logged and Game.quit is set.
        Do("tap Back", "tap Yes");
        Assert.True(Logged("Application.Quit"));
        Assert.True(Game.quit);
    }

    [Fact]
    public void TutorialRevealsAControlPerObjectiveThenLoadsTheGameplay()
    {
        // Loading the tutorial sets Tutorial_Shown to 1 at once. It starts with the helicopter
        // panel and with none of the controls the loop reveals later.
        Load("Scene_Tutorial");
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial_Shown"));
        Assert.NotNull(Go("HelicopterPanel"));
        Assert.Null(Go("AircraftPanel"));
        Assert.Null(Go("Joystick"));
        string[] objectives = Find<TutorialManager>()._tutorialObjectives;
        Text text = Find<TutorialUIManager>()._objectiveText;
        string[] controls = { "UpDownButtons", "Joystick", "Fire", "VerticalTilt", "HorizontalTilt", "JetFire", "ChangeWeapon" };
        // Pass n checks objective n's text and the control it reveals. From the second pass on, OK
        // hides the panel, and the next objective appears 7 s later.
        for (int n = 0; n < controls.Length; n++)
        {
            if (n > 0)
            {
                Do("tap OK");
                Assert.Null(Go("ObjectivePanel"));
                Do("wait 7");
            }
            Assert.Equal(objectives[n], text.text);
            Assert.NotNull(Go("ObjectivePanel"));
            Assert.NotNull(Go(controls[n]));
        }
        // After the seventh control the helicopter is gone, and the aircraft and its panel are in
        // place.
        Assert.Null(Go("Helicopter"));
        Assert.NotNull(Go("Aircraft"));
        Assert.NotNull(Go("AircraftPanel"));
        // Objective 7 is the last. The gameplay scene loads between 1.9 s and 2 s after it shows.
        Do("tap OK", "wait 7");
        Assert.Equal(objectives[7], text.text);
        Do("wait 1.9");
        Assert.Equal("Scene_Tutorial", Engine.SceneName);
        Do("wait 0.1");
        Assert.Equal("Scene_Gameplay", Engine.SceneName);
    }

    [Fact]
    public void HelicopterFireHidesTheWaypointAndReachesTheUI()
    {
        Load("Scene_Gameplay");
        // Fire removes the Waypoint object and logs the press.
        Do("tap Fire");
        Assert.Null(Go("Waypoint"));
        Assert.True(Logged("Helicopter fire pressed"));
    }
}
