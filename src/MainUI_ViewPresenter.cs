/*
 * Holds the timer text, the pause button and the level text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUI_ViewPresenter : MonoBehaviour
{
    public Text Timer_Text;
    public Button btn_pauseButton;
    public Text LevelText;
}
