/*
 * Switches the menu scenes by name through Unity's scene loader, reached through a single lazily
 * made instance.
 */
using UnityEngine.SceneManagement;

/// <summary>
/// Moves between the hero half's menu scenes.
/// </summary>
public class NavigationManager
{
    private static NavigationManager _instance;
    public static NavigationManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NavigationManager();
            }
            return _instance;
        }
    }

    public void ReplaceScene(GameScene scene)
    {
        // Values other than MAINMENU and LEVELSELECTION load nothing.
        switch (scene)
        {
            case GameScene.MAINMENU:
                SceneManager.LoadScene("Scene_MainMenu");
                break;
            case GameScene.LEVELSELECTION:
                SceneManager.LoadScene("Scene_LevelSelection");
                break;
        }
    }
}
