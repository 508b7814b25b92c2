/*
 * Draws one centred tutorial message at the top of the screen that fades in while shown and out
 * while hidden. Mouse clicks lock and hide the cursor, and Escape frees it. Other scripts set the
 * text and its visibility through setMessage and setShowMsg.
 */
using UnityEngine;

public class ControlsTutorial : MonoBehaviour {

	private bool showMsg;
	private string message = string.Empty;
	private Rect textArea;
	private int w = 550;
	private int h = 100;
	private GUIStyle style;
	private Color textColor;

	void Awake () {
		style = new GUIStyle();
		style.alignment = TextAnchor.MiddleCenter;
		style.fontSize = 36;
		style.wordWrap = true;
		textColor = Color.white;
		// The text starts fully transparent, so nothing shows until setShowMsg(true) starts the
		// fade-in.
		textColor.a = 0;

		textArea = new Rect((Screen.width - w) / 2, 0, w, h);
	}

	void Update () {

		if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)) {
			Cursor.lockState = CursorLockMode.Locked;
			Cursor.visible = false;
		}
		if (Input.GetKeyDown("escape")) {
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;;
		}
	}

	void OnGUI(){

		//fade in or out the text
		if (showMsg) {
			// Alpha changes by 0.5 per second, so a fade from 0 to 1 takes about two seconds.
			if (textColor.a <= 1)
				textColor.a += 0.5f * Time.deltaTime;
		} else {
			if (textColor.a > 0)
				textColor.a -= 0.5f * Time.deltaTime;
		}
		style.normal.textColor = textColor;

		GUI.Label(textArea, message, style);
	}

	public void setShowMsg(bool show){
		showMsg = show;
	}

	public void setMessage(string msg){
		message = msg;
	}
}
