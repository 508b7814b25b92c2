/*
 * Switches the robot UI between three panels: main, aim and fly. Awake publishes this component as
 * the static Instance, and Start shows only the main panel. When activated, each mode method
 * records the visible panel and shows only its own panel. When deactivated, it hides all three and
 * restores the recorded panel, so entering a mode and then leaving it returns to where the user
 * was.
 */
using UnityEngine;

public class RobotPanelManager_ViewPresenter : MonoBehaviour
{
    public static RobotPanelManager_ViewPresenter Instance;

    [SerializeField]
    private GameObject _mainPanelGO;
    [SerializeField]
    private GameObject _aimPanelGO;
    [SerializeField]
    private GameObject _flyPanelGO;

    /// <summary>
    /// Only one level deep: entering aim from main and then fly stores aim, so leaving fly shows
    /// aim, and leaving aim afterwards still shows aim.
    /// </summary>
    private GameObject previousObject;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        _aimPanelGO.SetActive(false);
        _flyPanelGO.SetActive(false);
        _mainPanelGO.SetActive(true);
        previousObject = _mainPanelGO;
    }

    public void Fly_Mode(bool activate)
    {
        if (activate)
        {
            previousObject = Get_Active_Panel();
            _aimPanelGO.SetActive(false);
            _flyPanelGO.SetActive(true);
            _mainPanelGO.SetActive(false);
        }
        else
        {
            _aimPanelGO.SetActive(false);
            _flyPanelGO.SetActive(false);
            _mainPanelGO.SetActive(false);
            previousObject.SetActive(true);
        }
    }

    public void Aim_Mode(bool activate)
    {
        if (activate)
        {
            previousObject = Get_Active_Panel();
            _aimPanelGO.SetActive(true);
            _flyPanelGO.SetActive(false);
            _mainPanelGO.SetActive(false);
        }
        else
        {
            _aimPanelGO.SetActive(false);
            _flyPanelGO.SetActive(false);
            _mainPanelGO.SetActive(false);
            previousObject.SetActive(true);
        }
    }

    public void Normal_Mode(bool activate)
    {
        if (activate)
        {
            previousObject = Get_Active_Panel();
            _aimPanelGO.SetActive(false);
            _flyPanelGO.SetActive(false);
            _mainPanelGO.SetActive(true);
        }
        else
        {
            _aimPanelGO.SetActive(false);
            _flyPanelGO.SetActive(false);
            _mainPanelGO.SetActive(false);
            previousObject.SetActive(true);
        }
    }

    GameObject Get_Active_Panel()
    {
        // A panel is returned only when it is the sole active one; any other mix, including none
        // active, falls back to the main panel.
        if (_aimPanelGO.activeInHierarchy == true && _flyPanelGO.activeInHierarchy == false && _mainPanelGO.activeInHierarchy == false)
        {
            return _aimPanelGO;
        }
        else if (_flyPanelGO.activeInHierarchy == true && _aimPanelGO.activeInHierarchy == false && _mainPanelGO.activeInHierarchy == false)
        {
            return _flyPanelGO;
        }
        else
        {
            return _mainPanelGO;
        }
    }


}
