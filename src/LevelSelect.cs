/*
 * Shows the level grid with lock icons hidden for unlocked levels, and loads the gameplay or
 * free-roam scene when a level is picked. lockList is indexed in step with GameManager's
 * levelsDataList, and a button's tag carries its 1-based level number.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour
{
    public GameObject[] lockList;
    public GameObject LoadingBg;

    void Start()
    {
        // The loop stops at Count - 1, so the last level entry is not checked and its lock icon
        // keeps its scene state.
        for (int i = 0; i < GameManager.instance.levelsDataList.Count - 1; i++)
        {
            if ( !((Level)GameManager.instance.levelsDataList[i]).isLocked)
            {
                lockList[i].SetActive(false);
            }
        }

        for (int i = 0; i < GameManager.instance.levelsDataList.Count - 1;i++)
        {
            Debug.Log("Level " + i + " " + ((Level)GameManager.instance.levelsDataList[i]).isLocked);
        }
    }

    public void OnLevelSelectCallback(GameObject obj)
    {
        if (obj.name == "FreeRoam")
        {                                    
            UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_FreeRoam");
            return;
        }

        // Tag "3" reads entry 2; a tag that is not a number makes Convert.ToInt32 throw.
        Level lev = (Level) GameManager.instance.levelsDataList [ System.Convert.ToInt32(obj.tag) - 1] ;
        if (!lev.isLocked)
        {
            GameManager.instance.selectedLevel = lev.id;
      
        }else
        {
            // Locked levels leave selectedLevel unchanged and load nothing.
            return;
        }

        Debug.Log("Selected level :" + GameManager.instance.selectedLevel );
        // The scene loads half a second later through Invoke by name.
        Invoke("OnPlayButtonClicked",0.5f);
    }

    public void OnPlayButtonClicked()
    {  
        SoundManager.instance.PlayButtonClickSound();   
        LoadingBg.SetActive(true);
        Application.LoadLevel("Scene_GameplayMonster");
    }


    public void OnBackButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        NavigationManager.instance.ReplaceScene(GameScene.MAINMENU);
    }
}
