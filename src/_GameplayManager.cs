/*
 * On start, picks the level to activate and turns on the chosen controller. Outside debug mode,
 * the saved level number from _DataManager replaces the Inspector's selectLevel; in debug mode the
 * Inspector value is used as set. Both managers are fetched on first access and then cached.
 */
using UnityEngine;

public class _GameplayManager : MonoBehaviour
{
    private _DataManager _dataManager;
    private _DataManager mDataManager
    {
        get
        {
            if (_dataManager.IsNull())
            {
                _dataManager = GetComponent<_DataManager>();
            }
            return _dataManager;
        }
    }
   
    private ControllersManager _controllersManager;
    public ControllersManager mControllersManager
    {
        get
        {
            if (_controllersManager.IsNull())
            {
                // This one is searched for in the whole scene, while _dataManager must sit on this
                // same GameObject.
                _controllersManager = FindObjectOfType<ControllersManager>();
            }
            return _controllersManager;
        }
    }

    [Tooltip("On enabling, game will not over in any case.")]
    public bool Debug_Mode;

    [Space]
    public LevelManager_ViewPresenter levelManagerViewPresenter;
    public eLevelSelect selectLevel;
    public eControllerType SelectedController;
    // Use this for initialization
    private void Start()
    {
        if (_AdsManager.mShowAds)
        {
            Debug.Log("GPEND AD LOADED");
        }
        if (!Debug_Mode)
        {
            Debug.Log("This is not a debug mode");
            // Maps saved levels 0 to 9 onto Level_1 to Level_10; any other number keeps the
            // Inspector value.
            switch (mDataManager.CurrentLevelNo)
            {
                case 0: selectLevel = eLevelSelect.Level_1;
                    break;
                case 1: selectLevel = eLevelSelect.Level_2;
                    break;
                case 2: selectLevel = eLevelSelect.Level_3;
                    break;
                case 3: selectLevel = eLevelSelect.Level_4;
                    break;
                case 4: selectLevel = eLevelSelect.Level_5;
                    break;
                case 5: selectLevel = eLevelSelect.Level_6;
                    break;
                case 6: selectLevel = eLevelSelect.Level_7;
                    break;
                case 7: selectLevel = eLevelSelect.Level_8;
                    break;
                case 8: selectLevel = eLevelSelect.Level_9;
                    break;
                case 9: selectLevel = eLevelSelect.Level_10;
                    break;

            }
        }
        // The enum's integer value indexes the levels array, so the array order must match
        // eLevelSelect.
        levelManagerViewPresenter.levels[(int)selectLevel].gameObject.SetActive(true);
        mControllersManager.Activate_Controller(SelectedController);
    }
}
