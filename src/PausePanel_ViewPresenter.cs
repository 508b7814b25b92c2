/*
 * Holds the text that shows the objective in the pause panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class PausePanel_ViewPresenter : MonoBehaviour
{
    public Text _objectiveText;
}
