// The hero half's jobs, played through Scene_GameplayMonster and Scene_FreeRoam.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class HeroGameplayTests : PlayTest
{
    /// <summary>
    /// Vectors within 0.02 of each other count as equal, which leaves room for per-frame movement
    /// steps.
    /// </summary>
    private static bool Near(Vector3 a, Vector3 b) { return (a - b).magnitude < 0.02f; }
    /// <summary>
    /// Story slides fade through the alpha of their RawImage colour.
    /// </summary>
    private static float Alpha(GameObject slide) { return slide.GetComponent<RawImage>().color.a; }
    private static Animator Anim(string name) { return Go(name).GetComponent<Animator>(); }
    /// <summary>
    /// Hint takes the alpha of the first GUI draw that carries text. Fade takes the alpha of the
    /// draw whose texture is named FadeTexture.
    /// </summary>
    private static float Hint() { return GUI.drawn.Find(d => d.text != null).color.a; }
    private static float Fade() { return GUI.drawn.Find(d => d.texture?.name == "FadeTexture").color.a; }

    /// <summary>
    /// selectedLevel is set between the load and the first 0.02 s wait, so the level that is set up
    /// is the chosen index, counted from zero.
    /// </summary>
    private static LevelManager Level(int selected = 0)
    {
        Load("Scene_GameplayMonster", false);
        GameManager.instance.selectedLevel = selected;
        Do("wait 0.02");
        return Find<LevelManager>();
    }

    // Skips the story and dismisses the mission target.
    private static LevelManager Play(int selected = 0)
    {
        LevelManager levels = Level(selected);
        // By 1.6 s after Skip, the mission panel is up and time is frozen: the panel shows 0.5 s
        // after the level, and the freeze comes 1 s later. MissionOK then restores timeScale to 1.
        Do("tap Skip", "wait 1.6", "tap MissionOK");
        return levels;
    }

    [Fact]
    public void LevelOpensOnLoadingThenStoryThenTimerLevelAndMissionAndSkipStartsItOnce()
    {
        LevelManager levels = Level();
        GameObject slide1 = levels.StoryLevels[0].transform.GetChild(0).gameObject, slide2 = levels.StoryLevels[0].transform.GetChild(1).gameObject;
        // At 0.72 s the loading background still covers story slide 1, which is mid-fade with
        // alpha between 0.5 and 0.95. The background is gone by 0.92 s.
        Do("wait 0.7");
        Assert.True(levels.LoadingBg.activeSelf && slide1.activeSelf && !slide2.activeSelf);
        Assert.InRange(Alpha(slide1), 0.5f, 0.95f);
        Do("wait 0.2");
        Assert.False(levels.LoadingBg.activeSelf);
        // Slide 2 is shown by 4.42 s, while slide 1 is half-faded.
        Do("wait 3.5");
        Assert.True(slide2.activeSelf);
        Assert.InRange(Alpha(slide1), 0.3f, 0.7f);
        // The level comes up between 7.48 s and 7.5 s after the load. Its timer reads 01:40, which
        // is 100 s, and the story and mission are both hidden.
        Do("wait 3.06");
        Assert.Null(Go("Level1"));
        Do("wait 0.02");
        Assert.Equal("01:40", levels.TimerText.text);
        Assert.True(Go("Level1") != null && Go("Story1") == null && Go("Mission1") == null);
        // The mission shows 0.5 s after the level and freezes time 1 s later. Its OK removes it
        // and unfreezes time.
        Do("wait 0.5");
        Assert.True(Go("Mission1") != null && Time.timeScale == 1f);
        Do("wait 1");
        Assert.Equal(0f, Time.timeScale);
        Do("tap MissionOK");
        Assert.True(Go("Mission1") == null && Time.timeScale == 1f);

        // Skip shows the level at once and removes itself. log.Clear keeps only later lines, and
        // over the next 8.6 s no "Selected Level" is logged and time keeps running, so the level
        // does not start a second time.
        Level();
        Do("tap Skip");
        Assert.True(Go("Level1") != null && Go("Skip") == null && Go("Story1") == null);
        log.Clear();
        Do("wait 0.6", "tap MissionOK", "wait 8");
        Assert.False(Logged("Selected Level"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TimerCountsDownTurnsRedAndTimesOut()
    {
        // The display still reads 00:07 in normal colour 91 s after Play. By 91.6 s it reads
        // 00:06, turns red, and its scale moves away from one.
        Text timer = Play().TimerText;
        Do("wait 91");
        Assert.Equal("00:07", timer.text);
        Assert.NotEqual(Color.red, timer.color);
        Do("wait 0.6");
        Assert.Equal("00:06", timer.text);
        Assert.Equal(Color.red, timer.color);
        Assert.NotEqual(Vector3.one, timer.transform.localScale);
        // At 00:00 the failed popup is not up yet. One second later the game-over text reads
        // "Time's Up." and interstitial 1 is logged.
        Do("wait 7");
        Assert.True(timer.text == "00:00" && Go("FailedPopup") == null);
        Do("wait 1");
        Assert.Equal("Time's Up.", Go("GameOverText").GetComponent<Text>().text);
        Assert.True(Logged("interstitial 1"));
    }

    [Fact]
    public void PauseFreezesResumeRestartAndMainMenuLoad()
    {
        LevelManager levels = Play();
        // The paused popup replaces the HUD at once. Time keeps running for between 0.9 s and 1.1
        // s, then freezes, and interstitial 2 is logged.
        Do("tap Pause", "wait 0.9");
        Assert.True(Go("PausedPopup") != null && Go("HUD") == null && Time.timeScale == 1f);
        Do("wait 0.2");
        Assert.True(Time.timeScale == 0f && Logged("interstitial 2"));
        Do("tap Resume");
        Assert.True(Go("PausedPopup") == null && Go("HUD") != null && Time.timeScale == 1f);
        // A Resume 0.5 s into that delay leaves timeScale at 1 a second later, so the pending
        // freeze is dropped.
        Do("tap Pause", "wait 0.5", "tap Resume", "wait 1");
        Assert.Equal(1f, Time.timeScale);
        // Restart reloads the scene, which gives a new LevelManager, and logs interstitial 1.
        // MainMenu loads Scene_MainMenu.
        Do("tap Pause", "tap Restart");
        Assert.True(Find<LevelManager>() != levels && Logged("interstitial 1"));
        Do("wait 0.02", "tap Pause", "tap MainMenu");
        Assert.Equal("Scene_MainMenu", Engine.SceneName);
    }

    [Fact]
    public void EnemiesRunAndReachingTheCarOrRouteEndFailsTheLevel()
    {
        Play();
        // Enemies start running between 0.6 s and 0.8 s after Play.
        Do("wait 0.6");
        Assert.False(Anim("Enemy1").GetBool("IsEnemyRunning"));
        Do("wait 0.2");
        Assert.True(Anim("Enemy1").GetBool("IsEnemyRunning") && Anim("Enemy2").GetBool("IsEnemyRunning"));
        // An enemy touching the Car fails the level at once.
        Do("touch Enemy1 Car");
        Assert.True(Go("FailedPopup") != null);
        // The timer stops behind the popup, so the time running out later leaves the message be.
        Do("wait 100");
        Assert.Equal("The enemy has reached his destination.", Go("GameOverText").GetComponent<Text>().text);

        // In level index 1, reaching RouteEnd also fails the level and stops the enemy's spline
        // movement.
        Play(1);
        Do("touch Enemy1 RouteEnd");
        Assert.False(Go("Enemy1").GetComponent<SWS.splineMove>().moving);
        Assert.True(Go("FailedPopup") != null);
    }

    /// <summary>
    /// Three attacks spaced 1.6 s apart, the gap the spider test finds between landing hits, kill
    /// an enemy. The zone is then left, as after the manual kill.
    /// </summary>
    private static void Kill(string enemy)
    {
        Do("touch SpiderAttackZone " + enemy);
        for (int i = 0; i < 3; i++) Do("wait 1.6", "tap Attack");
        Do("wait 0.02", "leave SpiderAttackZone " + enemy);
    }

    [Fact]
    public void SpiderKillsEnemiesAndCompletesTheLevel()
    {
        Play();
        // After the 3 s change of form, one attack leaves Enemy1 at 60 health.
        Do("tap ToSpider", "wait 3", "touch SpiderAttackZone Enemy1", "tap Attack", "wait 0.02");
        Enemy first = Go("Enemy1").GetComponent<Enemy>();
        Assert.Equal(60f, first.Health);
        // A tap 0.02 s after that hit changes nothing, and health holds for 1.42 s. Taps about
        // 1.62 s and 3.22 s after the first hit both land, and the third hit kills.
        Do("tap Attack", "wait 1.4");
        Assert.Equal(60f, first.Health);
        Do("wait 0.2", "tap Attack", "wait 1.6", "tap Attack", "wait 0.02");
        Assert.True(first.Health <= 0f && first.isEnemyDie && Anim("Enemy1").GetBool("isEnemyDead"));
        Assert.False(first.GetComponent<SWS.splineMove>().moving);
        Do("leave SpiderAttackZone Enemy1");
        // Both kills play each enemy's death clip, in kill order. The level then completes:
        // selectedLevel moves to 1, level data 1 is unlocked, and CurrentLevel 1 is saved.
        Kill("Enemy2");
        Assert.Equal(new[] { "Enemy1Die", "Enemy2Die" }, Find<SoundManager>().GetComponent<AudioSource>().oneShots.Select(c => c.name).Where(n => n.EndsWith("Die")));
        Assert.True(Go("CompletedPopup") != null && GameManager.instance.selectedLevel == 1);
        Assert.False(((Level)GameManager.instance.levelsDataList[1]).isLocked);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        // Next starts the following level's story.
        Do("tap Next", "wait 0.02");
        Assert.True(Go("Story2") != null);

        // Level index 4 has one enemy here. After it is killed, Next leaves the completed popup up
        // and the same LevelManager in place.
        LevelManager fifth = Play(4);
        Do("tap ToSpider", "wait 3");
        Kill("Enemy1");
        Do("tap Next");
        Assert.True(Go("CompletedPopup") != null && Find<LevelManager>() == fifth);
    }

    [Fact]
    public void RateAndLaterGoOnToTheCompletedPopup()
    {
        foreach (string button in new[] { "Rate", "Later" })
        {
            Level();
            // RateUs, tapped without playing the level, swaps the HUD for its popup. Rate and
            // Later both close it into the completed popup, and Rate opens a market URL.
            Do("tap RateUs");
            Assert.True(Go("RateUsPopup") != null && Go("HUD") == null);
            Do("tap " + button);
            Assert.True(Go("RateUsPopup") == null && Go("CompletedPopup") != null);
        }
        Assert.True(Logged("Application.OpenURL: market://"));
        // At index 9, Later still reaches the completed popup, selectedLevel stays 9, and no
        // exception is logged.
        Level(9);
        Do("tap RateUs", "tap Later");
        Assert.True(Go("CompletedPopup") != null && GameManager.instance.selectedLevel == 9);
        Assert.False(Logged("Exception"));
    }

    [Fact]
    public void FormsSwapWithFadeCameraMinimapAndPanelsAndTheSpiderMoves()
    {
        Play();
        AnimationSwitching hero = Find<AnimationSwitching>();
        ThirdPersonOrbitCam cam = Find<ThirdPersonOrbitCam>();
        Assert.Equal(0f, Fade());
        // ToSpider sets CharacterMode 1, sets revertToSpider on the robot's animator, and swaps
        // the panels at once. The model, the camera target and the minimap target move to the
        // spider 3 s later, when the fade is fully opaque.
        Do("tap ToSpider");
        Assert.True(GameManager.instance.CharacterMode == 1 && Anim("AnimationRobot").GetBool("revertToSpider"));
        Assert.True(Go("SpiderPanel") != null && Go("RobotPanel") == null);
        Do("wait 3");
        Assert.True(hero.Spider.activeSelf && !hero.AnimationRobot.activeSelf && cam.player == hero.Spider.transform && hero._minimap.m_Target == hero.Spider);
        Assert.Equal(1f, Fade());
        Animator spider = hero.Spider.GetComponent<Animator>();
        // Each key sets its spider animator bool. The last key, a, also sets the static
        // isSpiderAttacking.
        foreach (string[] k in new[] { new[] { "s", "spiderAttackLeft" }, new[] { "d", "spiderDeath" }, new[] { "e", "spiderAttackRight" }, new[] { "r", "spiderRunning" }, new[] { "z", "spiderIdle" }, new[] { "a", "spiderAttacking" } })
        {
            Do("key " + k[0]);
            Assert.True(spider.GetBool(k[1]), k[0]);
        }
        Assert.True(LevelManager.isSpiderAttacking);
        // Walk moves the spider about 6.224 units along +z in 1 s, Run adds 5.1 more, and Idle
        // holds it still.
        Do("tap Walk", "wait 1");
        Assert.True(Near(new Vector3(0f, 0f, 6.224f), hero.Spider.transform.position));
        Do("tap Run", "wait 1");
        Assert.True(!spider.GetBool("spiderIdle") && Near(new Vector3(0f, 0f, 11.324f), hero.Spider.transform.position));
        Do("tap Idle", "wait 1");
        Assert.True(spider.GetBool("spiderIdle") && !spider.GetBool("spiderRunning") && Near(new Vector3(0f, 0f, 11.324f), hero.Spider.transform.position));
        // ToRobot sets mode 2 and points the camera at the animation robot at once. After 3 s the
        // flying robot takes over at the spider's position.
        Do("tap ToRobot");
        Assert.True(GameManager.instance.CharacterMode == 2 && cam.player == hero.AnimationRobot.transform && Anim("AnimationRobot").GetBool("revertToRobot"));
        Do("wait 3");
        Assert.True(hero.FlyingRobot.activeSelf && !hero.AnimationRobot.activeSelf && hero._minimap.m_Target == hero.FlyingRobot && Go("RobotPanel") != null);
        Assert.True(Near(hero.Spider.transform.position, hero.FlyingRobot.transform.position));
        // Key x brings the spider back at the flying robot's position within 3 s.
        Do("key x", "wait 3");
        Assert.True(hero.Spider.activeSelf && Near(hero.Spider.transform.position, hero.FlyingRobot.transform.position));
        // A switch back within the 3 s stops the pending swap of the form left.
        Do("tap ToSpider", "wait 1", "tap ToRobot", "wait 1", "tap ToSpider", "wait 2.5");
        // The last ToSpider comes at 2 s into the chain. 2.5 s after it, only the animation robot
        // is active; by 3.1 s the spider is in and followed, so only the last request completes.
        Assert.True(!hero.Spider.activeSelf && !hero.FlyingRobot.activeSelf && hero.AnimationRobot.activeSelf);
        Do("wait 0.6");
        Assert.True(hero.Spider.activeSelf && cam.player == hero.Spider.transform);
    }

    [Fact]
    public void AimTogglesPanelAnimationCameraFacingAndCrosshair()
    {
        Load("Scene_FreeRoam");
        Transform cam = Go("Main Camera").transform, robot = Go("AnimationRobot").transform;
        // Mouse X at 0.75 for 0.3 s turns the view before Aim. The crosshair is not drawn 0.1 s
        // after Aim but is by 1.1 s.
        Do("axis Mouse X 0.75", "wait 0.3", "axis Mouse X 0", "tap Aim", "wait 0.1");
        Assert.True(Go("AimPanel") != null && Go("MainPanel") == null && Anim("AnimationRobot").GetBool("Aim"));
        Assert.DoesNotContain(GUI.drawn, d => d.texture?.name == "Crosshair");
        Do("wait 1");
        // While aiming, the camera settles at (-1.3, 1.7, -0.8) and the robot faces +x. Fire3
        // swaps the shoulder, moving z to +0.8.
        Assert.True(Near(new Vector3(-1.3f, 1.7f, -0.8f), cam.position) && Near(Vector3.right, robot.forward));
        Assert.Contains(GUI.drawn, d => d.texture?.name == "Crosshair");
        Do("key Fire3", "wait 1");
        Assert.True(Near(new Vector3(-1.3f, 1.7f, 0.8f), cam.position));
        // AimOff brings back the main panel and returns the camera to 3 units behind, at (-3, 1.7,
        // 0).
        Do("tap AimOff", "wait 1");
        Assert.True(Go("MainPanel") != null && Go("AimPanel") == null && !Anim("AnimationRobot").GetBool("Aim"));
        Assert.True(Near(new Vector3(-3f, 1.7f, 0f), cam.position));
        Assert.DoesNotContain(GUI.drawn, d => d.texture?.name == "Crosshair");
    }

    [Fact]
    public void CameraOrbitsWithinItsClampAndPullsInBeforeAWall()
    {
        Load("Scene_FreeRoam");
        Transform cam = Go("Main Camera").transform;
        // Turned to face the wall ahead, the camera closes from 3 to 2 units behind the pivot.
        Do("axis Mouse X 0.75", "wait 0.6", "axis Mouse X 0", "wait 1");
        Assert.True(Near(new Vector3(0f, 1.7f, 2f), cam.position));
        // Full Mouse Y input is clamped, so forward.y stops at 0.5 (30 degrees up) one way and
        // -0.866 (60 degrees down) the other.
        Do("axis Mouse Y 1", "wait 1");
        Assert.Equal(0.5f, cam.forward.y, 3);
        Do("axis Mouse Y -1", "wait 2");
        Assert.Equal(-0.866f, cam.forward.y, 3);
    }

    [Fact]
    public void VerticalInputWalksTheSpiderAndNoInputStopsIt()
    {
        Load("Scene_FreeRoam");
        // Vertical 1 walks the spider 3 units in 1 s with spiderWalking set. With input 0 it stays
        // put and the flag clears.
        Do("tap ToSpider", "wait 3", "axis Vertical 1", "wait 1");
        Transform spider = Go("Spider").transform;
        Assert.True(Near(new Vector3(0f, 0f, 3f), spider.position) && Anim("Spider").GetBool("spiderWalking"));
        Do("axis Vertical 0", "wait 1");
        Assert.True(Near(new Vector3(0f, 0f, 3f), spider.position) && !Anim("Spider").GetBool("spiderWalking"));
    }

    [Fact]
    public void HintZoneShowsItsMessageUntilLeftAndTheCursorLocksAndShows()
    {
        Load("Scene_FreeRoam");
        // The hint alpha is near 0.5 after 1 s and 0.7 to 0.8 after leaving. The zone object is
        // removed once left.
        Do("touch AnimationRobot Hint1", "wait 1");
        Assert.Equal("Tap the spider button to change form.", GUI.drawn.Find(d => d.text != null).text);
        Assert.InRange(Hint(), 0.4f, 0.6f);
        Do("wait 1.5", "leave AnimationRobot Hint1", "wait 0.5");
        Assert.InRange(Hint(), 0.7f, 0.8f);
        Assert.True(Go("Hint1") == null);
        // mouse0 locks and hides the cursor, and escape frees and shows it.
        Do("key mouse0");
        Assert.True(Cursor.lockState == CursorLockMode.Locked && !Cursor.visible);
        Do("key escape");
        Assert.True(Cursor.lockState == CursorLockMode.None && Cursor.visible);
    }
}
