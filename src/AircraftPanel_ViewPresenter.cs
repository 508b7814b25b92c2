/*
 * Exposes the aircraft panel's fire, change-weapon and change-camera buttons and its horizontal
 * and vertical tilt control groups, all set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class AircraftPanel_ViewPresenter : MonoBehaviour
{
    public Button _fireButton;
    public Button _changeWeaponButton;
    public Button _changeCameraButton;
    public GameObject _horizontalTiltControls;
    public GameObject _verticalTiltControls;
}
