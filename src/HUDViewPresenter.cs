/*
 * On first read, mUIController finds the scene object named "UI", takes its _UIController and
 * caches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDViewPresenter : MonoBehaviour
{
    private _UIController _uiController;

    public _UIController mUIController
    {
        get
        {
            if (_ClassExtensions.IsNull(_uiController))
            {
                _uiController = GameObject.Find("UI").GetComponent<_UIController>();
            }
            return _uiController;
        }
    }
}
