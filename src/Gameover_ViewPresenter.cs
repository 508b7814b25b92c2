/*
 * Holds the game-over screen's buttons and resolves the _GameManager lazily. A serialized
 * reference is used if set; otherwise the object tagged "Manager" is looked up once and its
 * _GameManager component is cached.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameover_ViewPresenter : MonoBehaviour
{
    private GameObject manager;
    [SerializeField]
    private _GameManager _gameManager;

    public Button _removeAds;
    public Button restartLevel_btn;
    public Button mainMenu_btn;

    public GameObject Manager
    {
        get
        {
            if (manager == null)
            {
                manager = GameObject.FindGameObjectWithTag("Manager");
            }
            return manager;
        }
    }
    public _GameManager _Game_Manager
    {
        get
        {
            if (_gameManager == null)
            {
                _gameManager = Manager.GetComponent<_GameManager>();
            }
            return _gameManager;
        }
    }

    void Start()
    {
    }
}
