using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// picking level to load
/// </summary>
public class LevelSelection_ViewPresenter : MonoBehaviour
{
    private _DataManager _dataManager;
    private MenuManager _menuManager;
    private _SoundManager _soundManager;

    public GameObject Level_Selection_Panel;
    public GameObject Level_Locked_Panel;

    public LevelObjectivePanel_ViewPresenter Objective_Panel;

    public Transform _sampleCanvasPosition;
    public Transform _sampleAwayPosition;

    public Button btn_back;
    public Button btn_select;
    public Button rewardedVideo;

    public Button[] btn_levels;

    /// <summary>
    /// The scene is searched only when IsNull reports the field empty; the found instance is then
    /// stored in the field so later reads reuse it.
    /// </summary>
    private _DataManager mDataManager => _dataManager.IsNull() ? _dataManager = FindObjectOfType<_DataManager>() : _dataManager;
    private MenuManager mMenuManager => _menuManager.IsNull() ? _menuManager = FindObjectOfType<MenuManager>() : _menuManager;
    private _SoundManager mSoundManager => _soundManager.IsNull() ? _soundManager = FindObjectOfType<_SoundManager>() : _soundManager;

    /// <summary>
    /// called when one of the levels is selected in the menu level selection panel
    /// </summary>
    /// <param name="levelNo">the level to select and load when select button is pressed</param>
    public void Select_Level(int levelNo)
    {
        Debug.Log("Selected Level no: " + levelNo);
        // Unlike Check_Level, there is no unlock check here.
        mDataManager.CurrentLevelNo = levelNo;
    }

    private void OnEnable()
    {
        Debug.Log("Checking levels in OnEnable");
        // Runs on every activation, so levels unlocked since the last visit show up when the panel
        // reopens.
        Check_level_unlocked();
    }

    private void OnDisable()
    {
    }

    void Start()
    {
    }

    void Check_Level(int Level_no)
    {
        Debug.Log("Level no: " + Level_no + " / Levels Unlocked: " + mDataManager.LevelsUnlocked);
        // Debug_Mode skips the unlock check. Otherwise a locked level leaves CurrentLevelNo
        // unchanged.
        if (Level_no <= mDataManager.LevelsUnlocked || mMenuManager.Debug_Mode)
            mDataManager.CurrentLevelNo = Level_no;
    }

    /// <summary>
    /// called when ok on the locked level panel is pressed
    /// </summary>
    public void Ok_Pressed_LockedLevel()
    {
        Level_Locked_Panel.transform.DOMove(_sampleAwayPosition.position, 0.3f);
        Level_Selection_Panel.transform.DOMove(_sampleCanvasPosition.position, 0.4f);

        mSoundManager._soundManager_Audio_source.PlayOneShot(mSoundManager.Other_Sfx[1]);
    }

    /// <summary>
    /// called when ok on the objective panel is pressed
    /// </summary>
    private void OkPressed_ObjectivePanel()
    {
        Objective_Panel.transform.DOMove(_sampleAwayPosition.position, 0.3f);
        Level_Selection_Panel.transform.DOMove(_sampleCanvasPosition.position, 0.4f);

        mSoundManager._soundManager_Audio_source.PlayOneShot(mSoundManager.Other_Sfx[1]);
    }

    public void On_Back_Pressed()
    {
        mMenuManager._mainMenu_Panel.gameObject.SetActive(true);
        mMenuManager._levelSelection_Panel.gameObject.SetActive(false);
    }

    /// <summary>
    /// updates the level selection buttons in the menu so only unlocked levels are enabled and locked levels show the icon.
    /// </summary>
    public void Check_level_unlocked()
    {
        Debug.Log("Checking levels unlocked --- unlocked levels: " + mDataManager.LevelsUnlocked);
        // Starts at 1, so btn_levels is indexed by level number and element 0 is never touched.
        // For example, LevelsUnlocked 3 with 5 buttons enables indices 1 to 3.
        for (int i = 1; i <= mDataManager.LevelsUnlocked; i++)
        {
            // Keeps an unlock count larger than the button array from indexing past its end.
            if (i < btn_levels.Length)
            {
                btn_levels[i].interactable = true;
                // Child 0 of each button must be the locked icon, since it is hidden on unlock.
                // Buttons are only ever unlocked here, never relocked.
                btn_levels[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// called when the select button is pressed
    /// </summary>
    public void OnSelectPress()
    {
        mMenuManager.Loading_Image.gameObject.SetActive(true);
        mMenuManager._levelSelection_Panel.gameObject.SetActive(false);

        // check if the player saw the instructions at the beginning
        if (PlayerPrefs.GetInt("Tutorial_Shown", 0) == 1)
            SceneManager.LoadScene("Scene_Gameplay");
        else
            SceneManager.LoadScene("Scene_Tutorial");
    }
}
