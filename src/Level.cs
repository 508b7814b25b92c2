using UnityEngine;

/// <summary>
/// One level. The hero half keeps these as plain data (DataProvider): id, lock and time in
/// seconds. The helicopter half puts one on each level object under LevelManager_ViewPresenter.
/// </summary>
public class Level : MonoBehaviour
{
    public int id;
    public bool isLocked;
    public int time;

    public int ID;
    public bool isActivated;
    public eLevelSelect _currentLevel;

    public Level(int id, int score, bool isLocked, int time)
    {
        this.id = id;
        this.isLocked = isLocked;
        this.time = time;
    }

    void OnEnable()
    {
        isActivated = true;
    }

    void OnDisable()
    {
        isActivated = false;
    }
}
