/*
 * Holds the image used as the health fill bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class LivesPanel_ViewPresenter : MonoBehaviour
{
    public Image _healthFillBar;
}
