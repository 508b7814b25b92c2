/*
 * Switches between two sibling controller hierarchies, one for the helicopter and one for the
 * aircraft, by toggling their GameObjects, then asks the UI controller to switch its controls.
 * Each reference is resolved lazily on first access: the UI controller by a scene-wide search, and
 * the two controllers from this object's children. That lets the serialized fields be left empty
 * in the inspector.
 */
using UnityEngine;

public class ControllersManager : MonoBehaviour {
    
    private _UIController _uiController;
    public _UIController mUIController
    {
        get
        {
            if (_uiController.IsNull())
            {
                _uiController = FindObjectOfType<_UIController>();
            }
            return _uiController;
        }
    }

    [SerializeField] private HelicopterControllerManager_ViewPresenter _helicopterController;
    public HelicopterControllerManager_ViewPresenter mHelicopterController
    {
        get { 
            // Unity's overloaded == treats a destroyed component as null, so a lost reference is
            // looked up again.
            if(_helicopterController == null) { 
                _helicopterController = transform.GetComponentInChildren<HelicopterControllerManager_ViewPresenter>(); 
            }
            return _helicopterController;
        }
    }

    [SerializeField] private AircraftControllerManager_ViewPresenter _aircraftController;
    public AircraftControllerManager_ViewPresenter mAircraftController
    {
        get{
            if(_aircraftController.IsNull()){
                _aircraftController = transform.GetComponentInChildren<AircraftControllerManager_ViewPresenter>();
            }
            return _aircraftController;
        }
    }

    public void Activate_Controller(eControllerType controller){

        Debug.Log("Activate controller called: Activating - " + controller.ToString());
        
        if(controller == eControllerType.Aircraft)
        {
            Debug.Log("Inside fighter plane");

            mHelicopterController.gameObject.SetActive(false);
            mAircraftController.gameObject.SetActive(true);    

        }
        else if (controller == eControllerType.Helicopter)
        {
            Debug.Log("Inside helicopter controller");

            mHelicopterController.gameObject.SetActive(true);
            mAircraftController.gameObject.SetActive(false);
        }
        // This runs for every value, including one that matches neither branch, in which case no
        // GameObject is toggled.
        mUIController.Switch_Controllers_UI();
    }
}
