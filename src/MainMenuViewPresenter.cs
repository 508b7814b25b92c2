/*
 * On each enable, the main menu presenter hides the remove-ads button when _AdsManager.mShowAds is
 * false. On first read, mUIController finds the "UI" object's _UIController and caches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuViewPresenter : MonoBehaviour
{
    private _UIController _uiController;
    
    public _UIController mUIController
    {
        get 
        {
            if (object.ReferenceEquals(_uiController, null))
            {
                _uiController = GameObject.Find("UI").GetComponent<_UIController>();
            }
            return _uiController; 
        }
        
        // Assignments are discarded, so the getter's lookup is the only way the field gets set.
        set { }
    }


    public Button btnPlay;
    public Button _removeAds;
    public Button btnMoreApps;

    public void OnButtonClick(GameObject button)
    {
        if (button.name == "PlayButton")
        {
        }
        else if (button.name == "SettingsButton")
        {
        }
        else if (button.name == "MoreAppsButton")
        {
        }
    }

    void OnEnable()
    {
        Debug.Log("Working");
        if (_AdsManager.mShowAds == false)
        {
            _removeAds.gameObject.SetActive(false);
        }
    }
}
