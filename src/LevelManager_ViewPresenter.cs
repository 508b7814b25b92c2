/*
 * Registers each child as a Level in Awake, numbered by sibling order and hidden. Start then shows
 * one of them: normally the saved current level number, or in debug mode the gameplay manager's
 * selectLevel cast to int. The controller, gameplay and data managers are reached lazily through a
 * _GameManager found by type.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager_ViewPresenter : MonoBehaviour
{
    private _GameManager _gameManager;
    private ControllersManager _controllersManager;
    private _GameplayManager _gameplayManager;
    private _DataManager _dataManager;

    public _GameManager mGameManager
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

    public ControllersManager mControllersManager
    {
        get
        {
            if (_ClassExtensions.IsNull(_controllersManager))
            {
                _controllersManager = mGameManager.mControllersManager;
            }
            return _controllersManager;
        }
    }

    public _GameplayManager mGameplayManager
    {
        get
        {
            if (_ClassExtensions.IsNull(_gameplayManager))
            {
                _gameplayManager = mGameManager.mGameplayManager;
            }
            return _gameplayManager;
        }
    }
    _DataManager mDataManager
    {
        get
        {
            if (_ClassExtensions.IsNull(_dataManager))
            {
                _dataManager = mGameManager.mDataManager;
            }
            return _dataManager;
        }
    }

    public List<Level> levels;
    public Level _active_Level;

    void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            levels.Add(transform.GetChild(i).GetComponent<Level>());
            transform.GetChild(i).GetComponent<Level>().ID = i;
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    void Start()
    {
        if (!mGameplayManager.Debug_Mode)
        {
            Load_Level(mDataManager.CurrentLevelNo);
        }
        else 
        {
            // Assumes the enum's underlying values match child indices.
            Load_Level((int)mGameplayManager.selectLevel);
        }
    }

    public void Load_Level(int selected_Level)
    {
        // An index at or above the child count does nothing; for example, with 10 children
        // Load_Level(10) leaves _active_Level unchanged.
        if (selected_Level < transform.childCount)
        {
            levels[selected_Level].gameObject.SetActive(true);
            _active_Level = levels[selected_Level];
        }
    }

    public void Update_LevelViewPresenter()
    {
        Debug.Log("---- Setting Active level in LevelManager_ViewPresenter");
        // Keeps the last level with isActivated set, without toggling any objects; if none is set,
        // _active_Level stays as it was.
        for (int i = 0; i < levels.Count; i++)
        {
            if (levels[i].isActivated == true)
            {
                _active_Level = levels[i];
            }
        }
    }
}
