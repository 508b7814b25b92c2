/*
 * Drives the main menu scene. Start sets the game state to MainMenu and shows only the main panel.
 * The Play button swaps to level selection with a new music clip. Escape slides an exit panel on
 * screen, and its buttons either quit or slide it away. Manager objects are found lazily by scene
 * search on first use, and ad calls go through the static _AdsManager.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class MenuManager : MonoBehaviour {

	private _GameManager _gameManager;
	private _GameManager mGameManager {
		get { if(_gameManager.IsNull()) {_gameManager = FindObjectOfType<_GameManager>();} return _gameManager;}
	}

	private _SoundManager _soundManager;
	private _SoundManager mSoundManager {
		get{ if(_soundManager.IsNull()){_soundManager = FindObjectOfType<_SoundManager>();} return _soundManager;}
	}

	private _DataManager _dataManager;
	private _DataManager mDataManager{get{ if(_dataManager.IsNull()){_dataManager = FindObjectOfType<_DataManager>();} return _dataManager;}}

	public bool Debug_Mode;
	public Transform _sampleCanvasPosition, _sampleAwayPosition;
	public MainMenuViewPresenter _mainMenu_Panel;
	public LevelSelection_ViewPresenter _levelSelection_Panel;
	public GameObject Exit_Panel;
	public RawImage Loading_Image;

	public string MoreAppsLink = "market://search?q=pub:Example+Games";


	 void Start ()
	{
		Debug.Log("MenuManager start");
		

		Debug.Log("other sounds: "+mSoundManager.Other_Sfx.Length);

		mGameManager.currentGameState = eGameState.MainMenu;
		_mainMenu_Panel.gameObject.SetActive(true);
		_levelSelection_Panel.gameObject.SetActive(false);
		Loading_Image.gameObject.SetActive(false);
		// Time.timeScale is global and survives scene loads, so it is reset here in case an
		// earlier scene changed it.
		Time.timeScale = 1;
	}
	

	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}

	public void On_Play_Button_Pressed()
	{
		_AdsManager.show_Menu_Ads();
		_mainMenu_Panel.gameObject.SetActive(false);
		// Index 1 requires menuSoundsList to hold at least two clips.
		mSoundManager._soundManager_Audio_source.clip = mSoundManager.menuSoundsList[1];
		mSoundManager._soundManager_Audio_source.Play();
		_levelSelection_Panel.gameObject.SetActive(true);
		mGameManager.currentGameState = eGameState.LevelSelection;
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape only opens the exit panel while the main menu is showing; on level selection
			// it does nothing.
			if(_mainMenu_Panel.gameObject.activeInHierarchy)
			{	
				_AdsManager.show_Menu_Ads();
				// The panel is moved between two scene transforms over 0.4 seconds rather than
				// toggled active.
				Exit_Panel.transform.DOMove(_sampleCanvasPosition.position,0.4f);
			}
		}
	}

	public void Play_Button_Sound()
	{
		mSoundManager._soundManager_Audio_source.PlayOneShot(mSoundManager.Other_Sfx[0]);
	}

	public void Exit_Panel_Button_Pressed(bool quit)
	{
		if(quit)
		{
			Application.Quit();
		}
		else
		{
			Exit_Panel.transform.DOMove(_sampleAwayPosition.position,0.4f);
		}
	}

	public void More_Apps()
	{
		Application.OpenURL(MoreAppsLink);	
		
	}
	

	void PurchaseSuccessfull(string category, string id, float amount){
		
		Debug.Log("Purchase Successfull called");
		
		if(id == "com.usaf.removeads"){
			_AdsManager.mShowAds = false;
			_mainMenu_Panel._removeAds.gameObject.SetActive(false);
		}
		
	}

	public void Buy_Item()
	{
		Debug.Log("Buy Item Called");
	}
	
}
