/*
 * Component for the rate-us panel; its Start does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsPanel_ViewPresenter : MonoBehaviour
{
    void Start()
    {
    }
}
