/*
 * A persistent singleton holding global static event hooks. Each hook starts as an empty delegate,
 * so it can be invoked with no subscribers.
 */
using System;
using _CustomUtilities;

public class _EventManager : PersistentSingleton<_EventManager>
{
    /// <summary>
    /// Bool = Paused
    /// </summary>
    public static Action<bool> OnGamePaused = delegate { };
    public static Action OnLevelPassed = delegate { };
    public static Action OnLevelFailed = delegate { };
    public static Action OnCheckpointAchieved = delegate { };

    /// <summary>
    /// Bool = Enemy Located
    /// </summary>
    public static Action<bool> OnEnemyTargetLocated = delegate { };
    public int _winCounter;
}
