// The rules that need no scene: LevelObjective's comparisons, _DataManager's saved values and
// _PauseManager's broadcast.
using UnityEngine;
using Xunit;

public class RuleTests : PlayTest
{
    /// <summary>
    /// Builds an objective from the five counts; helicopters, tanks and anti-aircrafts default to
    /// zero, so the two-argument form sets only ships and jets.
    /// </summary>
    private static LevelObjective Counts(float ships, float jets, float helicopters = 0f, float tanks = 0f, float antiAircrafts = 0f)
    {
        return new LevelObjective { _shipsToDestroy = ships, _jetsToDestroy = jets, _helicoptersToDestroy = helicopters, _tanksToDestroy = tanks, _antiAircraftsToDestroy = antiAircrafts };
    }

    [Fact]
    public void ObjectiveIsMetOnlyWhenEveryCountReachesItsTarget()
    {
        LevelObjective target = Counts(3, 2, 1, 1, 1);
        Assert.True(Counts(3, 2, 1, 1, 1) >= target);
        Assert.True(Counts(4, 3, 1, 1, 1) >= target);
        // Jets at 1 fall short of the target's 2, so >= fails even though every other count
        // matches.
        Assert.False(Counts(3, 1, 1, 1, 1) >= target);
        // Mixed counts, one above and one below its target: neither >= nor <= holds.
        Assert.False(Counts(4, 1, 1, 1, 1) >= target);
        Assert.False(Counts(4, 1, 1, 1, 1) <= target);
        Assert.True(Counts(3, 2, 1, 1, 1) == target);
        // Only the anti-aircraft count differs (0 against 1), and that one count is enough for !=
        // to hold.
        Assert.True(Counts(3, 2, 1, 1, 0) != target);
        LevelObjective achieved = Counts(3, 2, 1, 1, 1);
        // Reset zeroes all five counts, so the result equals Counts(0, 0), whose other three
        // counts are zero by default.
        achieved.Reset();
        Assert.True(achieved == Counts(0, 0));
    }

    [Fact]
    public void LevelsUnlockedOnlyRisesAndTheValuesAreSaved()
    {
        _DataManager data = new GameObject("Data").AddComponent<_DataManager>();
        data.LevelsUnlocked = 3;
        // Setting 2 after 3 leaves 3, so a lower value is ignored.
        data.LevelsUnlocked = 2;
        Assert.Equal(3, data.LevelsUnlocked);
        data.CurrentLevelNo = 4;
        data.RateUs = 1;
        // The values are read back through PlayerPrefs under their keys; "Rate Us" has a space in
        // its key, unlike the other two.
        Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevelNo"));
        Assert.Equal(1, PlayerPrefs.GetInt("Rate Us"));
    }

    /// <summary>
    /// Counts each call, so the test can check how often each listener was reached.
    /// </summary>
    private class Pausable : IPausable
    {
        public int paused, resumed;
        public void OnGamePause() { paused++; }
        public void OnGameResume() { resumed++; }
    }

    [Fact]
    public void PauseReachesTheRegisteredPausablesOnly()
    {
        Pausable kept = new Pausable(), removed = new Pausable();
        _PauseManager.Instance.AddToPause(kept);
        _PauseManager.Instance.AddToPause(removed);
        // Removed before any toggle, so it should see no calls at all.
        _PauseManager.Instance.RemoveFromPause(removed);
        _PauseManager.Instance.TogglePause();
        Assert.True(_PauseManager.Instance.isPaused);
        _PauseManager.Instance.TogglePause();
        Assert.False(_PauseManager.Instance.isPaused);
        // Two toggles give exactly one pause and one resume to the kept listener.
        Assert.Equal((1, 1), (kept.paused, kept.resumed));
        Assert.Equal((0, 0), (removed.paused, removed.resumed));
    }
}
