/*
 * A persistent singleton that passes pause and resume on to every registered IPausable and tracks
 * whether the game is paused. TogglePause chooses between the two based on isPaused.
 */
using UnityEngine;
using _CustomUtilities;

public class _PauseManager : PersistentSingleton<_PauseManager>
{
    public delegate void OnPause();
    public delegate void OnResume();

    private OnPause onPause;
    private OnResume onResume;

    [HideInInspector]
    public bool isPaused;

    public void AddToPause(IPausable p)
    {
        // Registering the same object twice subscribes it twice, so it is then called twice on
        // each pause and resume.
        onPause += p.OnGamePause;
        onResume += p.OnGameResume;
    }

    public void RemoveFromPause(IPausable p)
    {
        onPause -= p.OnGamePause;
        onResume -= p.OnGameResume;
    }

    public void Pause()
    {
        if (onPause != null)
            onPause();

        isPaused = true;
    }

    public void Resume()
    {
        if (onResume != null)
            onResume();

        isPaused = false;
    }

    public void TogglePause()
    {
        if (isPaused)
        {
            Resume();
        }

        else
        {
            Pause();
        }
    }
}
