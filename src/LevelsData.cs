/*
 * Sets up and judges one level's enemies. Start puts the player at PlayerPoint, finds the
 * LevelManager by object name and starts a coroutine that, for level index 0 only, sets the
 * running animator flag on the first two enemies after 2.25 s. The public UpdateLevel reads Enemy
 * flags for the current level: an enemy reaching its destination opens LevelManager's failed popup
 * with a message, and the required enemies dying opens the completed popup. GameOver opens the
 * failed popup for a civilian kill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class LevelsData : MonoBehaviour {

	public GameObject[]Enemies;
	public Transform PlayerPoint;
	public GameObject Player;
	private bool[] isWayPointCompleted;
	/// <summary>
	/// Assigned in Start by looking up a GameObject named exactly "LevelManager". UpdateLevel and
	/// GameOver depend on that lookup having succeeded.
	/// </summary>
	private LevelManager lvlMgr;
	// Use this for initialization
	void Start () {
		Player.transform.position = PlayerPoint.transform.position;
		StartCoroutine (MoveEnemiesToCar());
		lvlMgr = GameObject.Find ("LevelManager").GetComponent<LevelManager> ();
	}

	/// <summary>
	/// Waits in scaled time, so a frozen timeScale delays it. Levels other than index 0 set no
	/// animator flags here.
	/// </summary>
	IEnumerator MoveEnemiesToCar(){
		yield return new WaitForSeconds (2.25f);
		int currLevel = GameManager.instance.selectedLevel;
		print ("Current Level "+currLevel);
		if (currLevel == 0) {
			Animator anim = Enemies [0].GetComponent<Animator> ();
			anim.SetBool ("IsEnemyRunning", true);
			Animator anim2 = Enemies [1].GetComponent<Animator> ();
			anim2.SetBool ("IsEnemyRunning", true);
		} 
		yield return new WaitForSeconds (0.25f); 
	}
	
	/// <summary>
	/// Switches on selectedLevel + 1, so case 1 is index 0 and indices above 4 do nothing. The
	/// failure and completion checks both run in one call. LevelManager's isPopupOpen flag lets
	/// only the first popup open, but the sound and interstitial calls here run either way.
	/// </summary>
	public void UpdateLevel()
	{
		switch (GameManager.instance.selectedLevel+1) {
		case 1:
			// In this case the level fails if either of the two enemies arrives, and it completes
			// only when both are dead.
			if (Enemies [0].GetComponent<Enemy> ().isMissionCompleted || Enemies [1].GetComponent<Enemy> ().isMissionCompleted) {
				print ("Level 1 Failed");
				ConsoliAds.Instance.ShowInterstitial (1);
				// The message is set before the popup call, and it changes even if another popup
				// is already open.
				lvlMgr._gameOverText.text = "The enemy has reached his destination.";
				lvlMgr.ShowLevelFailedPopup ();	
				SoundManager.instance.PlaylevelFailedSound();
			}
			if (Enemies [0].GetComponent<Enemy> ().isEnemyDie && Enemies [1].GetComponent<Enemy> ().isEnemyDie) {
				print ("Level Completed");
				lvlMgr.ShowLevelCompletedPopup ();	
				SoundManager.instance.PlaylevelFailedSound();
				ConsoliAds.Instance.ShowInterstitial (1);
			}
			break;
		case 2:
			if (Enemies [0].GetComponent<Enemy> ().isMissionCompleted) {
				print ("Level 2 Failed");
				ConsoliAds.Instance.ShowInterstitial (1);
				lvlMgr._gameOverText.text = "The enemy has reached his destination.";
				lvlMgr.ShowLevelFailedPopup ();
				SoundManager.instance.PlaylevelFailedSound();
			}
			if (Enemies [0].GetComponent<Enemy> ().isEnemyDie) {
				print ("Level 2 Completed");
				ConsoliAds.Instance.ShowInterstitial (1);
				lvlMgr.ShowLevelCompletedPopup ();
				SoundManager.instance.PlaylevelFailedSound();
			}
			break;
		case 3:
			if (Enemies [0].GetComponent<Enemy> ().isMissionCompleted) {
				print ("Level 3 Failed");
				ConsoliAds.Instance.ShowInterstitial (1);
				lvlMgr._gameOverText.text = "The enemy has reached his destination.";
				lvlMgr.ShowLevelFailedPopup ();
				SoundManager.instance.PlaylevelFailedSound();
			}
			if (Enemies [0].GetComponent<Enemy> ().isEnemyDie) {
				print ("Level 3 Completed");
				ConsoliAds.Instance.ShowInterstitial (1);
				lvlMgr.ShowLevelCompletedPopup ();
				SoundManager.instance.PlaylevelFailedSound();
			}
			break;
		case 4:
			if (Enemies [0].GetComponent<Enemy> ().isMissionCompleted) {
				print ("Level 4 Failed");
				ConsoliAds.Instance.ShowInterstitial (1);
				lvlMgr._gameOverText.text = "The enemy has reached his destination.";
				lvlMgr.ShowLevelFailedPopup ();
				SoundManager.instance.PlaylevelFailedSound();
			}
			if (Enemies [0].GetComponent<Enemy> ().isEnemyDie) {
				print ("Level 4 Completed");
				ConsoliAds.Instance.ShowInterstitial (1);
				lvlMgr.ShowLevelCompletedPopup ();
				SoundManager.instance.PlaylevelFailedSound();
			}
			break;
		case 5:
			if (Enemies [0].GetComponent<Enemy> ().isMissionCompleted) {
				print ("Level 5 Failed");
				lvlMgr._gameOverText.text = "The enemy has reached his destination.";
				lvlMgr.ShowLevelFailedPopup ();
				SoundManager.instance.PlaylevelFailedSound ();
			}
			if (Enemies [0].GetComponent<Enemy> ().isEnemyDie) {
				print ("Level 5 Completed");
				ConsoliAds.Instance.ShowInterstitial (1);
				lvlMgr.ShowLevelCompletedPopup ();
				SoundManager.instance.PlaylevelFailedSound();
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// If a popup is already open, only the message and the sound change.
	/// </summary>
	public void GameOver()
	{
		print ("Level 5 Failed");
		lvlMgr.ShowLevelFailedPopup ();
		lvlMgr._gameOverText.text = "You killed a civilian !!";
		SoundManager.instance.PlaylevelFailedSound ();
	}
}
