/*
 * Holds the tutorial's objective text and the two control panels, and relays the player's OK press
 * back to TutorialManager. Dismissing the panel schedules the next step seven seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialUIManager : MonoBehaviour {

    private TutorialManager _tutorialManager;
    public TutorialManager mTutorialManager
    {
        get
        {
            if(_tutorialManager.IsNull())
            {
                _tutorialManager = FindObjectOfType<TutorialManager>();
            }
            return _tutorialManager;
        }
    }

    public Text _objectiveText;
    public GameObject _objectivePanel;

    public Heli_Panel_ViewPresenter _helicopterPanel;
    public AircraftPanel_ViewPresenter _aircraftpanel;

    void Start()
    {
        
    }

    public void Objective_OK_Pressed()
    {
        _objectivePanel.gameObject.SetActive(false);
        // Invoke targets the private Next_Objective below by its name string.
        Invoke("Next_Objective",7f);
    }

    void Next_Objective()
    {
        mTutorialManager.Next_Objective();
    }

    /// <summary>
    /// Hides every control on both panels; TutorialManager calls this first in Start and then
    /// re-enables them one step at a time.
    /// </summary>
    public void Reset_UI()
    {
        Debug.Log("Reset UI called");
        _helicopterPanel._upDownButtons.gameObject.SetActive(false);
        _helicopterPanel._joystickObject.gameObject.SetActive(false);
        _helicopterPanel._fireButton.gameObject.SetActive(false);
        _aircraftpanel._fireButton.gameObject.SetActive(false);
        _aircraftpanel._changeWeaponButton.gameObject.SetActive(false);
        _aircraftpanel._changeCameraButton.gameObject.SetActive(false);
        _aircraftpanel._horizontalTiltControls.SetActive(false);
        _aircraftpanel._verticalTiltControls.SetActive(false);
    }
}
