// The helicopter half's Scene_Gameplay, played through the example: levels, controllers, crashes,
// checkpoints and enemy guns.
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class HelicopterGameplayTests : PlayTest
{
    private static GameObject Child(GameObject go, string name)
    {
        return go.transform.Cast<Transform>().First(t => t.name == name).gameObject;
    }

    [Fact]
    public void TheSavedLevelOrInDebugModeTheScenesLevelIsTheOnlyOneLoaded()
    {
        // CurrentLevelNo counts from zero: a saved 1 leaves Level_2 as the single active level,
        // with a tank but no fighter jet and with a Next button.
        PlayerPrefs.SetInt("CurrentLevelNo", 1);
        Load("Scene_Gameplay");
        Do("wait 0.02");
        LevelManager_ViewPresenter levels = Find<LevelManager_ViewPresenter>();
        Assert.Equal(new[] { "Level_2" }, levels.levels.Where(l => l.gameObject.activeSelf).Select(l => l.name));
        Assert.Equal(eLevelSelect.Level_2, levels._active_Level._currentLevel);
        Assert.Null(Go("FighterJet"));
        Assert.NotNull(Go("Tank"));
        Assert.NotNull(Go("Next"));

        // With Debug_Mode on, selectLevel picks the level in place of the saved number. Both
        // fields are set before Engine.Step, so that step runs with them. Level_10 has no Next
        // button.
        Load("Scene_Gameplay", false);
        Find<_GameplayManager>().Debug_Mode = true;
        Find<_GameplayManager>().selectLevel = eLevelSelect.Level_10;
        Engine.Step();
        levels = Find<LevelManager_ViewPresenter>();
        Assert.Equal(new[] { "Level_10" }, levels.levels.Where(l => l.gameObject.activeSelf).Select(l => l.name));
        Assert.Equal(eLevelSelect.Level_10, levels._active_Level._currentLevel);
        Assert.Null(Go("Next"));
    }

    [Fact]
    public void TheSelectedControllerFliesWithItsPanel()
    {
        Load("Scene_Gameplay", false);
        // Setting the controller before the step keeps only that vehicle and its own panel; Go
        // returns null for the other pair.
        Find<_GameplayManager>().SelectedController = eControllerType.Aircraft;
        Engine.Step();
        Assert.NotNull(Go("Aircraft"));
        Assert.Null(Go("Helicopter"));
        Assert.NotNull(Go("AircraftPanel"));
        Assert.Null(Go("HelicopterPanel"));
    }

    [Fact]
    public void ACrashOrTheWaterExplodesTheHelicopterAndFailsTheLevel()
    {
        Load("Scene_Gameplay");
        GameObject helicopter = Go("Helicopter");
        AudioSource audio = helicopter.GetComponent<AudioSource>();
        // A touch with the building plays radio call 3 and then the explosion clip as one-shots.
        // It also lights the fire effect, starts the Explosion child's particles and places a
        // crash camera at (0, 25, -10).
        Do("touch Helicopter Building");
        Assert.Equal(Find<_SoundManager>().Sfx_RadioCalls[3], audio.oneShots[0]);
        Assert.Equal("Explosion", audio.oneShots[1].name);
        Assert.True(helicopter.GetComponent<PlayerDamage>()._hitFirePs.gameObject.activeSelf);
        Assert.True(Child(helicopter, "Explosion").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new Vector3(0f, 25f, -10f), Go("CrashCamera(Clone)").transform.position);
        // The two waits put the deactivation and the gameplay ad between 0.58 s and 0.6 s after
        // the crash.
        Do("wait 0.58");
        Assert.True(helicopter.activeSelf);
        Assert.False(Logged("*** GAMEPLAY AD SHOWN ***"));
        Do("wait 0.02");
        Assert.False(helicopter.activeSelf);
        Assert.True(Logged("*** GAMEPLAY AD SHOWN ***"));

        Load("Scene_Gameplay");
        helicopter = Go("Helicopter");
        // The water takes the same path. After 0.6 s the helicopter is inactive and its Rigidbody
        // is left kinematic.
        Do("touch Helicopter Water", "wait 0.6");
        Assert.True(helicopter.GetComponent<Rigidbody>().isKinematic);
        Assert.False(helicopter.activeSelf);
    }

    [Fact]
    public void DamageShowsSmokeBelow80AndFireWithARepeatingRadioCallBelow50()
    {
        Load("Scene_Gameplay");
        PlayerDamage damage = Go("Helicopter").GetComponent<PlayerDamage>();
        AudioSource audio = damage.GetComponent<AudioSource>();
        // The first 21 points of damage turn on only the smoke. A further 30, making 51 in all,
        // also turns on the fire and sets radio call 5 as the clip.
        damage.ApplyDamage(21);
        Assert.True(damage._hitSmokePs.gameObject.activeSelf);
        Assert.False(damage._hitFirePs.gameObject.activeSelf);
        damage.ApplyDamage(30);
        Assert.True(damage._hitFirePs.gameObject.activeSelf);
        Assert.Equal(Find<_SoundManager>().Sfx_RadioCalls[5], audio.clip);
        // The call is playing after a second. It is then stopped by hand, so its next start can be
        // seen.
        Do("wait 1");
        Assert.True(audio.isPlaying);
        audio.Stop();
        damage.ApplyDamage(1);
        // A second repeat would play one second after this hit.
        Do("wait 4.9");
        // Silence at 4.9 s and playback by 5 s place the restart 5 s after the 1-point hit.
        Assert.False(audio.isPlaying);
        Do("wait 0.1");
        Assert.True(audio.isPlaying);
    }

    [Fact]
    public void CheckpointsAreNumberedAndOnlyTheFirstIsShown()
    {
        Load("Scene_Gameplay");
        CheckpointManager_ViewPresenter manager = Find<CheckpointManager_ViewPresenter>();
        // IDs follow list order from 0, and only checkpoint 0 starts both active and current.
        Assert.Equal(new[] { 0, 1, 2 }, manager.checkpoints.Select(c => c.ID));
        Assert.Equal(new[] { true, false, false }, manager.checkpoints.Select(c => c.gameObject.activeSelf));
        Assert.Same(manager.checkpoints[0], manager._current_active_checkpoint);
        // The argument is an index into checkpoints, and that entry becomes the current one.
        manager.Update_CheckpointManager(2);
        Assert.Same(manager.checkpoints[2], manager._current_active_checkpoint);
        // The switching-button message is logged on leaving the trigger, not on entering it. The
        // null-parent message must not appear on either.
        Do("touch Helicopter CheckpointTrigger0");
        Assert.False(Logged("Deactivating switching button"));
        Do("leave Helicopter CheckpointTrigger0");
        Assert.True(Logged("Deactivating switching button"));
        Assert.False(Logged("checkpoint parent is still null"));
    }

    [Fact]
    public void EnabledGunsShootAndAimWhileTheTargetIsLocated()
    {
        // A saved 1 loads Level_2, and the waits let its gun list fill in before it is read.
        PlayerPrefs.SetInt("CurrentLevelNo", 1);
        Load("Scene_Gameplay");
        Do("wait 0.02");
        // Single throws unless _enemies holds exactly one gun of each type.
        StaticEnemyFiringManager[] guns = Find<LevelObjectivesManager_ViewPresenter>()._enemies;
        StaticEnemyFiringManager jet = guns.Single(g => g._enemyType == eEnemyTypes.Fighter_Jet), tank = guns.Single(g => g._enemyType == eEnemyTypes.Tank);
        _EventManager.OnEnemyTargetLocated(true);
        Assert.True(tank.IsInvoking("Shoot"));
        Assert.False(jet.IsInvoking("Shoot"));
        // One 0.02 s step after the target is located, the cannon pivot's forward equals the unit
        // vector from tank to target within 1e-4.
        Do("wait 0.02");
        Vector3 aim = (tank._target.transform.position - tank.transform.position).normalized;
        Assert.True((tank._canonPivot.forward - aim).magnitude < 1e-4f);
        // Losing the target cancels the repeating Shoot and clears _target.
        _EventManager.OnEnemyTargetLocated(false);
        Assert.False(tank.IsInvoking("Shoot"));
        Assert.Null(tank._target);
    }
}
