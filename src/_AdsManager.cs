/*
 * Central ad hooks: static methods callable from anywhere log an ad when mShowAds is true, and an
 * enabled instance also routes level-failed and level-passed events to the gameplay ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class _AdsManager : MonoBehaviour {

	bool _showAds;
	
	/// <summary>
	/// The getter returns true and the setter stores nothing, so every check here passes.
	/// </summary>
	public static bool mShowAds
	{
		get{
			return true;
		}
		set{
		}
	}

	
	void OnEnable()
	{

        _EventManager.OnLevelFailed += Show_Gameplay_Ads;
        _EventManager.OnLevelPassed += Show_Gameplay_Ads;
    }
	
	void OnDisable()
	{			
		_EventManager.OnLevelFailed -= Show_Gameplay_Ads;
        _EventManager.OnLevelPassed -= Show_Gameplay_Ads;
    }
	
	void Start ()
	{
        if (_AdsManager.mShowAds)
        {

        }
    }

    public static void Show_Gameplay_Ads()
    {
        if (_AdsManager.mShowAds)
        {
            Debug.Log("*** GAMEPLAY AD SHOWN ***");

            
        }
    }

    public static void show_Menu_Ads()
    {
        if (_AdsManager.mShowAds)
        {
            Debug.Log("*** MENU ADS SHOWN ***");

            
        }
    }	
}
