/*
 * Holds the jet model object assigned in the inspector.
 */
using UnityEngine;

public class AircraftControllerManager_ViewPresenter : MonoBehaviour
{
    public GameObject _jetModel;
}
