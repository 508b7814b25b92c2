/*
 * Holds the text element that shows the level objective.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelObjectivePanel_ViewPresenter : MonoBehaviour
{
    public Text _objectiveText;
}
