using UnityEngine;

/// <summary>
/// Sits on the object named "UI". Shows the panel of the controller being flown and starts the
/// screen fade.
/// </summary>
public class _UIController : MonoBehaviour
{
    public static _UIController Instance;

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

    private Fading _fading;
    public Fading mFading
    {
        get
        {
            if (_fading.IsNull())
            {
                _fading = GetComponent<Fading>();
            }
            return _fading;
        }
    }

    public Heli_Panel_ViewPresenter _helicopterPanel;
    public AircraftPanel_ViewPresenter _aircraftPanel;

    void Awake()
    {
        // The last instance to wake becomes Instance.
        Instance = this;
    }

    public void FadeInOut()
    {
        mFading.Fade();
    }

    /// <summary>
    /// Shows the helicopter panel while the helicopter controller is active, otherwise the aircraft
    /// panel.
    /// </summary>
    public void Switch_Controllers_UI()
    {
        bool helicopter = mControllersManager.mHelicopterController.gameObject.activeSelf;
        _helicopterPanel.gameObject.SetActive(helicopter);
        _aircraftPanel.gameObject.SetActive(!helicopter);
    }

    public void OnHelicopterFirePressed()
    {
        Debug.Log("Helicopter fire pressed");
    }
}
