/*
 * Wraps PlayerPrefs so each setting reads as an int property defaulting to 0, and every write is
 * saved to storage immediately.
 */
using UnityEngine;

public class _DataManager : MonoBehaviour
{

    /// <summary>
    /// These strings are the stored keys; changing one orphans the values already saved under it.
    /// </summary>
    string _currentLevelNoPrefKey = "CurrentLevelNo";
    string _choosenCarPrefKey = "SelectedVehicle";
    string _levelsUnlockedPrefKey = "LevelsUnlocked";
    string _selectedBus = "SelectedBus";
    string _rateUsPrefsKey = "Rate Us";

    public int CurrentLevelNo
    {
        get { return PlayerPrefs.GetInt(_currentLevelNoPrefKey, 0); }
        set { PlayerPrefs.SetInt(_currentLevelNoPrefKey, value); PlayerPrefs.Save(); }
    }

    public int Selectedvehicle
    {
        get { return PlayerPrefs.GetInt(_choosenCarPrefKey, 0); }
        set { PlayerPrefs.SetInt(_choosenCarPrefKey, value); PlayerPrefs.Save(); }
    }

    public int LevelsUnlocked
    {
        get { return PlayerPrefs.GetInt(_levelsUnlockedPrefKey, 0); }
        // Only raises the stored value: with 3 saved, assigning 2 is ignored and assigning 5
        // stores 5.
        set { if (value > LevelsUnlocked) { PlayerPrefs.SetInt(_levelsUnlockedPrefKey, value); PlayerPrefs.Save(); } }
    }
    public int Selected_Bus
    {
        get { return PlayerPrefs.GetInt(_selectedBus, 0); }
        set { PlayerPrefs.SetInt(_selectedBus, value); PlayerPrefs.Save(); }
    }
    public int RateUs
    {
        get { return PlayerPrefs.GetInt(_rateUsPrefsKey, 0);}
        set { PlayerPrefs.SetInt(_rateUsPrefsKey, value); PlayerPrefs.Save(); }
    }
}
