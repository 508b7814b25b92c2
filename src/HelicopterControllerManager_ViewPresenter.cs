/*
 * Holds the helicopter model object assigned in the inspector.
 */
using UnityEngine;

public class HelicopterControllerManager_ViewPresenter : MonoBehaviour
{
    public GameObject _helicopterModel;

}
