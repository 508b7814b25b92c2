/*
 * Holds the lives panel reference. It finds the _GameplayManager and _UIController by type on
 * first access and caches each for later reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehiclePanel_ViewPresenter : MonoBehaviour
{
    private _GameplayManager _gameplayManager;

    public LivesPanel_ViewPresenter lives_panel;

    private _GameplayManager mGameplayManager
    {
        get
        {
            if (_ClassExtensions.IsNull(_gameplayManager))
            {
                _gameplayManager = FindObjectOfType<_GameplayManager>();
            }
            return _gameplayManager;
        }
    }

    private _UIController _uiController;
    public _UIController mUIController
    {
        get
        {
            if (_ClassExtensions.IsNull(_uiController))
            {
                _uiController = FindObjectOfType<_UIController>();
            }
            return _uiController;
        }
    }
}
