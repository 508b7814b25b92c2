// The hero half's Scene_MainMenu and Scene_LevelSelection, played through the example.
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class HeroMenuTests : PlayTest
{
    [Fact]
    public void GameManagerSavesTheFirstLevelUnlocksUpToTheSavedOneAndLivesOn()
    {
        // The first menu load saves CurrentLevel 0. The same GameManager survives the next load,
        // each manager remains a single root, and neither is duplicated.
        Load("Scene_MainMenu");
        Assert.True(PlayerPrefs.HasKey("CurrentLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
        GameManager manager = GameManager.instance;
        Load("Scene_LevelSelection");
        Assert.Same(manager, GameManager.instance);
        Assert.Single(Engine.Roots(), go => go.name == "GameManager");
        Assert.Single(Engine.Roots(), go => go.name == "SoundManager");

        // After Game.Start(null), a saved CurrentLevel of 2 unlocks level data 0 to 2 and leaves 3
        // locked.
        Game.Start(null);
        PlayerPrefs.SetInt("CurrentLevel", 2);
        Load("Scene_MainMenu");
        Assert.Equal(new[] { false, false, false, true }, GameManager.instance.levelsDataList.Cast<Level>().Take(4).Select(l => l.isLocked));
    }

    [Fact]
    public void MainMenuSlidesTheTitleMutesOpensLinksAndAsksBeforeQuitting()
    {
        Load("Scene_MainMenu");
        Transform title = Go("Title").transform;
        // The title is between heights at 0.6 s and settles at y 500 by 1.1 s.
        Do("wait 0.6");
        Assert.InRange(title.position.y, 501f, 899f);
        Do("wait 0.5");
        Assert.Equal(500f, title.position.y, 3);
        // Sound toggles AudioListener.volume between 0 and 1 and swaps the On and Off icons.
        Do("tap Sound");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Null(Go("SoundOn"));
        Assert.NotNull(Go("SoundOff"));
        Do("tap Sound");
        Assert.Equal(1f, AudioListener.volume);
        Assert.NotNull(Go("SoundOn"));
        Do("tap RateUs", "tap Privacy");
        Assert.Equal(2, log.Count(line => line.StartsWith("Application.OpenURL: ")));
        Transform popup = Go("QuitPopup").transform;
        // Escape logs interstitial 3 and scales the quit popup to one within 0.5 s. QuitNo sets it
        // to zero at once.
        Do("key escape");
        Assert.True(Logged("interstitial 3"));
        Do("wait 0.5");
        Assert.Equal(Vector3.one, popup.localScale);
        Do("tap QuitNo");
        Assert.Equal(Vector3.zero, popup.localScale);
        Do("tap QuitYes");
        Assert.True(Logged("Application.Quit"));
    }

    [Fact]
    public void PlayClicksShowsInterstitialZeroAndOpensTheLevelSelection()
    {
        Load("Scene_MainMenu");
        AudioSource audio = SoundManager.instance.GetComponent<AudioSource>();
        // Play plays only the button click, logs interstitial 0, and loads the level selection.
        Do("tap Play");
        Assert.Equal(new[] { SoundManager.instance.buttonClick }, audio.oneShots);
        Assert.True(Logged("interstitial 0"));
        Assert.Equal("Scene_LevelSelection", Engine.SceneName);
    }

    [Fact]
    public void UnlockedLevelsLoadTheGameplayLockedOnesDoNothing()
    {
        // A saved CurrentLevel of 1 opens Level1 and Level2. Level3 shows child 0, and tapping it
        // does nothing.
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Load("Scene_LevelSelection");
        Assert.Equal(new[] { false, false, true }, new[] { 1, 2, 3 }.Select(n => Go("Level" + n).transform.GetChild(0).gameObject.activeSelf));
        Do("tap Level3", "wait 1");
        Assert.Equal("Scene_LevelSelection", Engine.SceneName);
        GameObject loading = Find<LevelSelect>().LoadingBg;
        // Level2 stores selectedLevel 1, counted from zero. The loading background and the
        // gameplay scene come between 0.48 s and 0.5 s later.
        Do("tap Level2", "wait 0.48");
        Assert.Equal(1, GameManager.instance.selectedLevel);
        Assert.False(loading.activeSelf);
        Do("wait 0.02");
        Assert.True(loading.activeSelf);
        Assert.Equal("Scene_GameplayMonster", Engine.SceneName);

        // FreeRoam and Back each load their scene directly.
        Load("Scene_LevelSelection");
        Do("tap FreeRoam");
        Assert.Equal("Scene_FreeRoam", Engine.SceneName);
        Load("Scene_LevelSelection");
        Do("tap Back");
        Assert.Equal("Scene_MainMenu", Engine.SceneName);
    }
}
