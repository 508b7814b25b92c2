using UnityEngine;

/// <summary>
/// Sits on the object tagged "Manager" and hands the other managers to the scripts that ask for
/// them. Each is found by scene search on first use and cached.
/// </summary>
public class _GameManager : MonoBehaviour
{
    private _GameplayManager _gameplayManager;
    public _GameplayManager mGameplayManager
    {
        get
        {
            if (_gameplayManager.IsNull())
            {
                _gameplayManager = FindObjectOfType<_GameplayManager>();
            }
            return _gameplayManager;
        }
    }

    private ControllersManager _controllersManager;
    public ControllersManager mControllersManager
    {
        get
        {
            if (_controllersManager.IsNull())
            {
                _controllersManager = FindObjectOfType<ControllersManager>();
            }
            return _controllersManager;
        }
    }

    private _DataManager _dataManager;
    public _DataManager mDataManager
    {
        get
        {
            if (_dataManager.IsNull())
            {
                _dataManager = FindObjectOfType<_DataManager>();
            }
            return _dataManager;
        }
    }

    public eGameState currentGameState;
}
