/*
 * Holds the objective text and OK button. A private accessor finds the _UIController by type on
 * first read and caches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectivePanel_ViewPresenter : MonoBehaviour
{
    private _UIController _uiController;

    private _UIController mUIController
    {
        get
        {
            if (_uiController == null)
            {
                _uiController = FindObjectOfType<_UIController>();
            }
            return _uiController;
        }
    }

    public Text objective_text;
    public Button ok_btn;
}
