/*
 * Shows a smoothed frame time and frame rate in the top-left corner.
 */
using UnityEngine;

namespace _CustomUtilities
{
    public class FPSDisplay : MonoBehaviour
    {
        float deltaTime = 0.0f;


        void Update()
        {
            // Moves 10% of the way toward each new frame time: from 0.016, a 0.033 frame raises it
            // to about 0.0177.
            deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        }


        void OnGUI()
        {
            int w = Screen.width, h = Screen.height;
            GUIStyle style = new GUIStyle();
            Rect rect = new Rect(0, 0, w, h * 2 / 50);
            style.alignment = TextAnchor.UpperLeft;
            // Font height is 4% of screen height in integer math: 1080 gives 43.
            style.fontSize = h * 2 / 50;
            style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);

            float msec = deltaTime * 1000.0f;
            float fps = 1.0f / deltaTime;
            string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);

            GUI.Label(rect, text, style);
        }
    }
}
