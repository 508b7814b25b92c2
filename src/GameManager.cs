/*
 * Keeps one game-state object alive across scene loads, holding the character and shooting modes,
 * a pause flag, a popup counter and the level list. On Start it makes sure a saved CurrentLevel
 * exists, loads the level table from DataProvider, and unlocks every level up to the saved one.
 */
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour 
{

	//Singleton Instance
	private static GameManager _instance;

	public static GameManager instance
	{
		get
		{
			return _instance;
		}
	}

	public bool ShowDebugLogs;
    public int CharacterMode = -1;
    public int Mode_SPIDER = 1;
    public int Mode_ROBOT = 2;

	//All levels of game will be here
	public ArrayList levelsDataList;

	public int rateUsPopupCount;

	public int CurrMode = -1;
    public int MODE_BULLETSHOOT = 1;
    public int MODE_MISILESHOOT = 2;

    [HideInInspector]
    public bool isGameFirstLoop = false;


	[HideInInspector]
	public  string currentSalonMode;

	//Unlocked level will be recorded using this variable
	public Level unlockedLevel;
	//Selected level
	public int selectedLevel;

	[HideInInspector]
	public bool isGamePaused = false;
	#region Unity functions

	///Unity Awake function
	void Awake()
	{
        if (_instance == null)
        {
            Debug.Log("instacne initialized");
            _instance = this;
            DontDestroyOnLoad(_instance.gameObject);
        }

        // These assignments run even on a duplicate copy, before the check below destroys it.
        CurrMode = MODE_BULLETSHOOT;
        rateUsPopupCount = 2;

        Debug.Log("Awake Called");

        // By here _instance is already set, so this branch only matters for duplicates: any later
        // copy destroys its own GameObject and the first one stays.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            Destroy(this.gameObject);
        }
	}
    void Start()
    {

        CharacterMode = Mode_ROBOT;
        Debug.Log("Start Called");
        isGamePaused = false;

		isGameFirstLoop = true;
		 if (!PlayerPrefs.HasKey("CurrentLevel"))
		 {
			 PlayerPrefs.SetInt("CurrentLevel", 0);
		 }
		 SetData();
    }

    void OnEnable()
    {
        Debug.Log("OnEnable Called");
    }

    void OnDisable()
    {
        Debug.Log("OnDisable Called");
    }

#endregion

	///Populate level data
	void SetData()
	{
		levelsDataList = DataProvider.GetLevelsDataList();

		//Setting the level visible from the starting button
		unlockedLevel = (Level)instance.levelsDataList[PlayerPrefs.GetInt("CurrentLevel")];

		// Unlocks indexes 0 through the entry's id: with CurrentLevel 3 and id 3, entries 0 to 3
		// get isLocked false.
		for(int i=0;i<unlockedLevel.id+1;i++)
		{
			((Level)instance.levelsDataList[i]).isLocked = false;
		}
	}

	#region Debug Functions

	public void LogDebug(string message)
	{
		if(ShowDebugLogs)
		{
			Debug.Log("GameManager >> "+ message);
		}
	}

	void LogErrorDebug(string message)
	{
		if(ShowDebugLogs)
		{
			Debug.LogError("GameManager >> "+ message);
		}
	}


	#endregion
}
