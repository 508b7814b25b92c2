/// <summary>
/// Anything that _PauseManager pauses and resumes.
/// </summary>
public interface IPausable
{
    void OnGamePause();
    void OnGameResume();
}
