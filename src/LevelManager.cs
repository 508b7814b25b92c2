/*
 * Runs one gameplay level from story intro to result popups. Start resets Time.timeScale and runs
 * playStoryMode, which fades in the selected story level's panels one by one. When the story ends,
 * or the skip button is pressed, Initialize_Level reads the level's time from GameManager, starts
 * a once-per-second Timer and shows the mission target. Play ends when the countdown runs out or
 * other scripts call OnLevelFailed or the Show popup methods, and the shared isPopupOpen flag
 * keeps a second popup from opening. Delayed invokes set timeScale to 0, and button callbacks set
 * it back to 1 and reload scenes.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
 using UnityEngine.SceneManagement;
 using UnityEngine.UI;

public class LevelManager : MonoBehaviour 
{
	#region local variables
	/// <summary>
	/// Indexed by the Show methods: 0 completed, 1 failed, 2 paused, 3 rate-us, 4 OK. Each is
	/// scaled to zero before it is activated.
	/// </summary>
	public GameObject[] PopupsList;
	public Text TimerText; 
	public Text _gameOverText;
	public GameObject LoadingBg;
	/// <summary>
	/// levelTimer holds the level's total seconds, and minutes and seconds hold the countdown that
	/// Timer decrements and displays.
	/// </summary>
	int levelTimer;
	int currLevel;
	int minutes;
	int seconds;
	int totalChild = -1;
	/// <summary>
	/// Only one popup can be open at a time. OnResumeButtonClicked, OnOkButtonClicked and closing the
	/// rate-us popup clear this flag, so once the failed or completed popup opens, later Show calls
	/// do nothing.
	/// </summary>
	bool isPopupOpen;
	/// <summary>
	/// Guards Initialize_Level so that the story ending and the skip button cannot both start the
	/// level, which would register Timer twice and count down two seconds per second.
	/// </summary>
	bool isLevelStarted;
	/// <summary>
	/// LevelsList and LevelsMissionTarget are indexed by GameManager's selectedLevel, and
	/// StoryLevels by its copy in selectedStoryLevel, so each array needs an entry for every
	/// playable level index.
	/// </summary>
	public GameObject[] LevelsList;
	public GameObject[] StoryLevels;
	public GameObject[] LevelsMissionTarget;
	public GameObject UI_Panel ;
	public GameObject SkipStoryButton;
	int selectedStoryLevel;
	public static bool isLevelCompleted;
	public static bool isSpiderAttacking;
	#endregion // local variables

	#region All Methods

	#region Start
	/// <summary>
	/// Each child panel of the story level gets 3.5 s before the next one starts, so a story with 4
	/// panels starts the level after 4 × 3.5 + 0.5 = 14.5 s. Because a ShowFadeIn run lasts about
	/// 4.9 s, a panel is still fading out when the next one fades in.
	/// </summary>
	IEnumerator playStoryMode()
	{
		StoryLevels[selectedStoryLevel].SetActive(true);
		totalChild = StoryLevels[selectedStoryLevel].transform.childCount;

		for(int x=0;x<totalChild;x++)
		{
			StoryLevels[selectedStoryLevel].transform.GetChild(x).transform.gameObject.SetActive(true);

			StartCoroutine(ShowFadeIn(StoryLevels[selectedStoryLevel].transform.GetChild(x).transform.gameObject));

			yield return new WaitForSeconds (3.5f); 	
		}

		print("story showed");
		yield return new WaitForSeconds (0.5f);
		if(!isLevelStarted){
			isLevelStarted = true;
			Initialize_Level ();
		}
	}

	/// <summary>
	/// Time.timeScale is global and keeps its value across scene loads, so a scene left frozen by
	/// StopGamePlay or PauseAll would otherwise stall the story waits and the timer.
	/// </summary>
	void Start () 
	{
		Time.timeScale = 1;
		// Copied once at start. ShowLevelCompletedPopup later advances selectedLevel, and this
		// copy keeps the story index on the level that is being played.
		selectedStoryLevel = GameManager.instance.selectedLevel;
		LoadingBg.SetActive (true);
		minutes = seconds = 0;
		isSpiderAttacking = false;

		StartCoroutine (playStoryMode ());
		Invoke ("HideLoading", 0.8f);
	}

	void HideLoading () {LoadingBg.SetActive (false);}

	#endregion // Start

	#region Update
	void Update ()
	{
		
	}
	#endregion //  Update

	#region Start level configuration
	/// <summary>
	/// Example: a level time of 125 gives minutes 2 and seconds 5, shown as "02:05".
	/// InvokeRepeating with a delay of 0 runs Timer at once, so the display drops to "02:04"
	/// straight away. Invoke timing follows Time.timeScale, so the countdown halts while play is
	/// frozen.
	/// </summary>
	void Initialize_Level()
	{
		Debug.Log ("Selected Level"+GameManager.instance.selectedLevel);
		Level currLvl = (Level)GameManager.instance.levelsDataList [GameManager.instance.selectedLevel];
		levelTimer = currLvl.time;
		minutes = levelTimer / 60;
		seconds = levelTimer % 60;
		TimerText.text = minutes.ToString ("00") + ":" + seconds.ToString ("00");
		InvokeRepeating ("Timer", 0, 1);

		StoryLevels[selectedStoryLevel].SetActive (false);
		SkipStoryButton.SetActive (false);
		LevelsList [GameManager.instance.selectedLevel].SetActive (true);

		Invoke ("showLevelMission", 0.5f);

	}

	void showLevelMission()
	{
		LevelsMissionTarget [GameManager.instance.selectedLevel].transform.localScale = new Vector3 (0f, 0f, 0f);
		LevelsMissionTarget [GameManager.instance.selectedLevel].SetActive (true);
		// Play freezes 1 s after the mission target shows, and OKLevelsMissionTarget sets
		// timeScale back to 1, or cancels the freeze if it has not come yet.
		Invoke ("StopGamePlay", 1f);
	}

	void StopGamePlay(){Time.timeScale = 0;}

	#endregion // Start level configuration

	#region Timer
	/// <summary>
	/// Trace: 01:00 becomes 00:59 after seconds goes to -1 and wraps. The tick after 00:00 sets
	/// minutes to -1 and seconds to 59 and leaves the text at 00:00. The next tick fails the first
	/// test and ends the level. The red punch runs on the ticks that leave minutes at 0 and seconds
	/// at 6 or less.
	/// </summary>
	void Timer()
	{
		if (minutes >= 0 && seconds >= 0) {
			seconds--;		
			if (seconds < 0) {
				minutes--;
				seconds = 59;
			}
			if (minutes <= 0 && seconds < 7) {
				TimerText.color = Color.red;
				// DOTween punch whose vector is the current local scale plus 0.02 on x and y, over
				// 0.3 s, with vibrato 1 and elasticity 0.2.
				TimerText.transform.DOPunchScale (new Vector3 (TimerText.transform.localScale.x + 0.02f, TimerText.transform.localScale.y + 0.02f), 0.3f, 1, 0.2f);
			}
			if (minutes >= 0) {
				TimerText.text = minutes.ToString ("00") + ":" + seconds.ToString ("00");
			}
		} else {
			Debug.Log ("Level Failed");
			CancelInvoke ("Timer");
			_gameOverText.text = "Time's Up.";
			OnLevelFailed ();
		}
	}
	#endregion

	#region Level Callbacks
	/// <summary>
	/// The failed popup only opens if no other popup is open, but the timer is still cancelled and
	/// the interstitial still shows.
	/// </summary>
	public void OnLevelFailed()
	{
		CancelInvoke ("Timer");
		isLevelCompleted = false;
		Debug.Log ("Level" +currLevel + "Failed Lvl Mgr");
		ConsoliAds.Instance.ShowInterstitial (1);
		ShowLevelFailedPopup ();
	}

	/// <summary>
	/// Opens no popup and only cancels the timer and sets the flag. ShowLevelCompletedPopup has to
	/// be called separately to show the result and advance the level.
	/// </summary>
	public void OnLevelCompleted()
	{
		CancelInvoke ("Timer");
		ConsoliAds.Instance.ShowInterstitial (1);
		isLevelCompleted = true;
		Debug.Log ("Level" +currLevel + "Completed Lvl Mgr");
	}
	#endregion// Level Callbacks

	#region for level change callbacks

	/// <summary>
	/// Needs a RawImage on the object. Only the first step uses the starting alpha plus 0.1, and
	/// the steps after it set fixed alphas from 0.2 up to 1. The object holds full opacity for 3 s,
	/// then steps down to 0 in 0.1 s intervals.
	/// </summary>
	IEnumerator ShowFadeIn(GameObject FadeInObj) {
		Color objColor = FadeInObj.GetComponent<RawImage> ().color;

		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, objColor.a + 0.1f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.2f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.3f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.4f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.5f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.6f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.7f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.8f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.9f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 1f);

		yield return new WaitForSeconds (3);

		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.9f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.8f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.7f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.6f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.5f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.4f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.3f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.2f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0.1f);
		yield return new WaitForSeconds (0.1f);
		FadeInObj.GetComponent<RawImage> ().color = new Color(objColor.r, objColor.g, objColor.b, 0f);

		yield return new WaitForSeconds (0.5f);
	}
	#endregion // for level change callbacks

	#region Level Mission Target OnClick
	/// <summary>
	/// Hides the mission target and cancels a StopGamePlay that has not fired yet, so a click
	/// within 1 s of the target showing avoids the freeze.
	/// </summary>
	public void OKLevelsMissionTarget()
	{
		LevelsMissionTarget [GameManager.instance.selectedLevel].SetActive (false);
		CancelInvoke ("StopGamePlay");
		Time.timeScale = 1;
	}

	/// <summary>
	/// Deactivating the story root does not stop playStoryMode or the ShowFadeIn runs, because they
	/// run on this component. The story coroutine still reaches its isLevelStarted check later and
	/// skips the second start.
	/// </summary>
	public void OnSkipStoryCallback()
	{
		SoundManager.instance.PlayButtonClickSound ();
		SkipStoryButton.SetActive (false);
		StoryLevels[selectedStoryLevel].SetActive (false);
		if(!isLevelStarted){
			isLevelStarted = true;
			Initialize_Level ();
		}
	}
	#endregion //  Level Mission Target OnClick

	#region Popups
	/// <summary>
	/// UI_Panel is hidden even when another popup is already open and the rest of this method is
	/// skipped.
	/// </summary>
	public void ShowLevelCompletedPopup()
	{
		UI_Panel.SetActive (false);
		if (!isPopupOpen) {
			isPopupOpen = true;
			CancelInvoke ("Timer");
			PopupsList [0].transform.localScale = new Vector3 (0f, 0f, 0f);
			PopupsList [0].SetActive (true);
	

			Debug.Log ("Current Level Completed "+GameManager.instance.selectedLevel);
			// Unless this is the last level, the pre-increment moves selectedLevel to the next level
			// whether or not it is locked, so the next scene load plays that level. Unlocking happens
			// only if that level was still locked.
			if (GameManager.instance.selectedLevel + 1 < GameManager.instance.levelsDataList.Count && ((Level)GameManager.instance.levelsDataList [++GameManager.instance.selectedLevel]).isLocked == true) {
				Debug.Log ("After Increment Selected Level"+GameManager.instance .selectedLevel);

				// Example: finishing index 1 when index 2 is locked sets selectedLevel to 2.
				// unlockedLevel becomes level 2, and the loop unlocks indices 0 through its id,
				// here 0, 1 and 2.
				PlayerPrefs.SetInt ("CurrentLevel", GameManager.instance.selectedLevel);
				GameManager.instance.unlockedLevel = (Level)GameManager.instance.levelsDataList [PlayerPrefs.GetInt ("CurrentLevel")];
				for (int j= 0; j < GameManager.instance.unlockedLevel.id + 1; j++) {
					((Level)GameManager.instance.levelsDataList [j]).isLocked= false;

				}
				for (int j= 0; j < GameManager.instance.levelsDataList.Count-1; j++) {
					Debug.Log ("Level "+j+" "+((Level)GameManager.instance.levelsDataList [j]).isLocked);
				}

				// Overwrites the value saved above with the unlocked level's id.
				PlayerPrefs.SetInt ("CurrentLevel", GameManager.instance.unlockedLevel.id);
				SoundManager.instance.PlayButtonClickSound();
			}
		}
	}

	/// <summary>
	/// Besides opening popup 1, this resets GameManager's rateUsPopupCount to 0.
	/// </summary>
	public void ShowLevelFailedPopup()
	{
		UI_Panel.SetActive (false);

		if (!isPopupOpen) {
			isPopupOpen = true;
			CancelInvoke ("Timer");
			GameManager.instance.rateUsPopupCount = 0;
			PopupsList [1].transform.localScale = new Vector3 (0f, 0f, 0f);
			PopupsList [1].SetActive (true);
		}
	}

	/// <summary>
	/// Time still runs while the paused popup first shows.
	/// </summary>
	public void ShowLevelPausedPopup()
	{
		UI_Panel.SetActive (false);
		if (!isPopupOpen) {
			isPopupOpen = true;
			PopupsList [2].transform.localScale = new Vector3 (0f, 0f, 0f);
			PopupsList [2].SetActive (true);
			// The interstitial and the freeze come 1 s later, while time is still running, unless
			// Resume comes first.
			Invoke ("PauseAll", 1f);
		}
	}

	void PauseAll(){
		ConsoliAds.Instance.ShowInterstitial (2);
		Time.timeScale = 0;
	}
	#endregion // Popups

	#region PauseMenuManager Callbacks
	public void ShowRateUsPopup()
	{
		SoundManager.instance.PlayButtonClickSound ();
		UI_Panel.SetActive (false);
		if (!isPopupOpen) {
			isPopupOpen = true;
			PopupsList [3].transform.localScale = new Vector3 (0f, 0f, 0f);
			PopupsList [3].SetActive (true);
		}
	}

	/// <summary>
	/// Unlike the other Show methods, this one leaves UI_Panel visible.
	/// </summary>
	public void ShowOKPopup()
	{
		SoundManager.instance.PlayButtonClickSound ();
		if (!isPopupOpen) {
			isPopupOpen = true;
			PopupsList [4].transform.localScale = new Vector3 (0f, 0f, 0f);
			PopupsList [4].SetActive (true);
		}
	}
	#endregion

	#region Button Callbacks
	/// <summary>
	/// By now ShowLevelCompletedPopup may have advanced selectedLevel, and reloading the gameplay
	/// scene makes Start read the new index. Indices above 4 stay on this screen.
	/// </summary>
	public void OnNextLevelButtonClicked()
	{
		if (GameManager.instance.selectedLevel > 4) {
			return;
		}
		SceneManager.LoadScene ("Scene_GameplayMonster");
	}

	public void OnRestartLevelButtonClicked()
	{
		ConsoliAds.Instance.ShowInterstitial (1);
		SoundManager.instance.PlayButtonClickSound ();
		SceneManager.LoadScene ("Scene_GameplayMonster");
	}

	public void OnMainMenuButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound ();
		SceneManager.LoadScene ("Scene_MainMenu");
	}

	/// <summary>
	/// Cancelling PauseAll matters when Resume comes within 1 s of pausing. Without it, the
	/// interstitial and the freeze would still fire after the popup closed.
	/// </summary>
	public void OnResumeButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound ();
		isPopupOpen = false;
		CancelInvoke ("PauseAll");
		UI_Panel.SetActive (true);
		Time.timeScale = 1;
		PopupsList [2].SetActive (false);
	}

	/// <summary>
	/// The flag must be cleared before ShowLevelCompletedPopup runs, or that method would find a
	/// popup open and do nothing.
	/// </summary>
	public void OnRateUsButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound ();
		Application.OpenURL("market://details?id=com.example.app" );
		PopupsList [3].SetActive (false);
		isPopupOpen = false;
		ShowLevelCompletedPopup ();
	}

	public void OnLaterButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound ();
		PopupsList [3].SetActive (false);
		isPopupOpen = false;
		ShowLevelCompletedPopup ();
	}

	public void OnPauseButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound ();
		ShowLevelPausedPopup ();
	}

	/// <summary>
	/// Only clears the flag so that later popups can open. Popup 4 is not deactivated here.
	/// </summary>
	public void OnOkButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound ();
		isPopupOpen = false;
	}
	#endregion


	#endregion // All Methods
}
