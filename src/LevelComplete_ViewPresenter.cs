/*
 * Sets up the level-complete buttons. On Start it hides the next-level button when the gameplay
 * manager's selected level is Level_10, using a _GameManager found once by type and cached.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete_ViewPresenter : MonoBehaviour
{
    private _GameManager _gameManager;

    public _GameManager _Game_Manager
    {
        get
        {
            if (_gameManager == null)
            {
                _gameManager = FindObjectOfType<_GameManager>();
            }
            return _gameManager;
        }
    }

    public Button next_btn;
    public Button restartLevel_btn;
    public Button mainMenu_btn;
    public Button _removeAds;

    void Start()
    {
        if (_Game_Manager.mGameplayManager.selectLevel == eLevelSelect.Level_10)
        {
            next_btn.gameObject.SetActive(false);
        }
    }
}
