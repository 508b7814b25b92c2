/*
 * Runs a step-by-step tutorial. Start hides every control, activates the helicopter controller and
 * its panel, and shows objective 0; each later step reveals one more control until the last
 * objective text loads the gameplay scene. Steps advance when TutorialUIManager calls
 * Next_Objective after the player dismisses the objective panel. Controllers and UI are found
 * lazily by scene search, and the tutorial is flagged as shown in PlayerPrefs as soon as it
 * starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialManager : MonoBehaviour
{
    private ControllersManager _controllersManager;
    public ControllersManager mControllersManager
    {
        get
        {
            if(_controllersManager.IsNull())
            {
                _controllersManager = FindObjectOfType<ControllersManager>();
            }
            return _controllersManager;
        }
    }

    private TutorialUIManager _tutorialUIManager;
    public TutorialUIManager mTutorialUIManager
    {
        get
        {
            if(_tutorialUIManager.IsNull())
            {
                _tutorialUIManager = FindObjectOfType<TutorialUIManager>();
            }
            return _tutorialUIManager;
        }
    }

    /// <summary>
    /// Set to Helicopter in Start; the switch to the aircraft in step 3 does not update it.
    /// </summary>
    public eControllerType _activeController;  

    public string[] _tutorialObjectives;
    int _tutorialTextCounter;

    void Start()
    {
        Debug.Log("Tutorial scene");
        mTutorialUIManager.Reset_UI();
        _tutorialTextCounter = 0;
        mControllersManager.mAircraftController.gameObject.SetActive(false);
        mControllersManager.mHelicopterController.gameObject.SetActive(true);
        _activeController = eControllerType.Helicopter;
        mTutorialUIManager._helicopterPanel.gameObject.SetActive(true);
        mTutorialUIManager._aircraftpanel.gameObject.SetActive(false);
        Set_Objective(0);
        // Saved at start, so leaving mid-tutorial still counts it as shown.
        PlayerPrefs.SetInt("Tutorial_Shown",1);
    }
   
    public void Next_Objective()
    {
        _tutorialTextCounter++;
        // The last entry of _tutorialObjectives is a closing message with no control. With 8
        // entries, counters 1 to 6 go through Set_Objective, and counter 7 shows the final text
        // and loads gameplay 2 seconds later.
        if(_tutorialTextCounter == (_tutorialObjectives.Length-1))
        {
            mTutorialUIManager._objectiveText.text = _tutorialObjectives[_tutorialTextCounter];
            mTutorialUIManager._objectivePanel.gameObject.SetActive(true);
            // Invoke looks the method up by name, so renaming Load_Gameplay silently breaks this
            // call.
            Invoke("Load_Gameplay",2f);
        }
        else
        {
            Set_Objective(_tutorialTextCounter);
        }
    } 

    public void Set_Objective(int ObjectiveNo)
    {
        Debug.Log("Objective No: "+ObjectiveNo);
        mTutorialUIManager._objectiveText.text = _tutorialObjectives[ObjectiveNo];
        mTutorialUIManager._objectivePanel.gameObject.SetActive(true);
        // Reveals are cumulative: Reset_UI hid everything, and nothing here hides a control again
        // except step 3, which swaps the whole helicopter setup for the aircraft one. Numbers
        // outside 0 to 6 only update the text.
        switch(ObjectiveNo)
        {
            case 0:
                mTutorialUIManager._helicopterPanel._upDownButtons.gameObject.SetActive(true);
                break;
                
            case 1:
                mTutorialUIManager._helicopterPanel._joystickObject.gameObject.SetActive(true);
                break;
            
            case 2:
                mTutorialUIManager._helicopterPanel._fireButton.gameObject.SetActive(true);
                break;

            case 3:
                {
                    mControllersManager.mHelicopterController.gameObject.SetActive(false);
                    mTutorialUIManager._helicopterPanel.gameObject.SetActive(false);
                    mControllersManager.mAircraftController.gameObject.SetActive(true);
                    mTutorialUIManager._aircraftpanel.gameObject.SetActive(true);
                    mTutorialUIManager._aircraftpanel._verticalTiltControls.SetActive(true);
                    break;
                }

            case 4:
                mTutorialUIManager._aircraftpanel._horizontalTiltControls.SetActive(true);
                break;
            
            case 5:
                mTutorialUIManager._aircraftpanel._fireButton.gameObject.SetActive(true);
                break;
            
            case 6:
                mTutorialUIManager._aircraftpanel._changeWeaponButton.gameObject.SetActive(true);
                break;                
            
        }
    }

    void Load_Gameplay()
    {
        Debug.Log("Load Gameplay Called from TutorialManager");
        SceneManager.LoadScene("Scene_Gameplay");
    }

}
