/*
 * On Start, hides the controller-switch button and wires the fire button. Each press hides the
 * waypoint mesh, if one is assigned, and then forwards to the parent's _UIController. The
 * _GameManager is reached lazily through the object tagged "Manager".
 */
using UnityEngine;
using UnityEngine.UI;

public class Heli_Panel_ViewPresenter : MonoBehaviour
{
    public GameObject manager;
    private _GameManager _gameManager;
    public GameObject Manager
    {
        get
        {
            if (manager == null)
            {
                manager = GameObject.FindGameObjectWithTag("Manager");
            }
            return manager;
        }
    }
    public _GameManager _Game_Manager
    {
        get
        {
            if (_gameManager == null)
            {
                _gameManager = Manager.GetComponent<_GameManager>();
            }
            return _gameManager;
        }
    }

    public GameObject Weapon_canvas;
    public Button _fireButton;
    public Button _controllerSwitch_button;

    public GameObject waypoint_mesh;
    public GameObject _joystickObject;
    public GameObject _upDownButtons;


    void Start()
    {
        _controllerSwitch_button.gameObject.SetActive(false);
        
        _fireButton.onClick.AddListener(() => 
        {
            if(waypoint_mesh)
            {
                waypoint_mesh.SetActive(false);
            }
            
            // Requires this panel's direct parent to carry the _UIController.
            transform.parent.GetComponent<_UIController>().OnHelicopterFirePressed();
        });
    }
}
