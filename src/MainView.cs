/*
 * Runs the main menu: resets time scale, shows sound icons that match the global audio volume,
 * slides the title in, and handles Escape and the sound, play, rating and quit buttons. Escape
 * shows an interstitial ad and opens the quit popup by scaling it up; No closes it by scaling it
 * to zero, so the popup's scale stands for whether it is open.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MainView : MonoBehaviour {

    public GameObject title;
    public GameObject quitPopup;
    public RectTransform titleEndPoint;

    public GameObject SoundOn;
    public GameObject SoundOff;

    private bool isSoundOn=true;

	// Use this for initialization
	void Start () {
        // Resets time scale so the menu runs at normal speed even if a previous scene changed it.
        Time.timeScale = 1;
        // The volume is global and outlives the scene, so the flag and icons are read from it.
        isSoundOn = AudioListener.volume > 0;
        SoundOn.SetActive(isSoundOn);
        SoundOff.SetActive(!isSoundOn);
        Invoke("SetViewContents", 0.1f);
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ConsoliAds.Instance.ShowInterstitial(3);
            print("Exit Ad Showed");
            if (quitPopup != null)
            {

                // The scale check keeps repeated Escape presses from restarting the tween while
                // the popup is open.
                if (quitPopup.GetComponent<RectTransform>().localScale != Vector3.one)
                {

                    Hashtable ht = new Hashtable();
                    ht.Add("scale", Vector3.one);
                    ht.Add("time", 0.5f);
                    iTween.ScaleTo(quitPopup.gameObject, ht);
                }


            }
            else
            {
                // With no popup assigned, Escape quits at once.
                OnQuitYesButtonClicked();
            }
        }

    }

    private void Destroy()
    {
        iTween.Stop(); 
    }

    public void OnSoundButtonClicked(){

        if (isSoundOn)
        {
            isSoundOn = false;
            // The volume switches between 0 and 1 and stays at that value in later scenes until it
            // is changed.
            AudioListener.volume = 0;
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
        }else{
            isSoundOn = true;
            AudioListener.volume = 1;
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
        }
    }

    void SetViewContents()
    {
        if ( title != null )
        {
            Hashtable ht = new Hashtable();
            // Only y is tweened, so the title keeps its x and z.
            ht.Add("y", titleEndPoint.position.y);
            ht.Add("time", 1.0f);
            ht.Add("easetype", iTween.EaseType.linear);            
            iTween.MoveTo(title, ht);
        }
    }

    public void OnPlayButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        print("Level selection Ad Showed");        
        ConsoliAds.Instance.ShowInterstitial(0);
        NavigationManager.instance.ReplaceScene(GameScene.LEVELSELECTION);
    }

    public void OnRateUsButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        Application.OpenURL("market://details?id=com.peltalor.spider.super.hero.cop");
    }

    public void OnPrivacyPolicyButtonClicked()
    {
        Application.OpenURL("http://www.peltalorgames.wordpress.com");        
    }

    public void OnQuitNoButtonClicked()
    {
        GameManager.instance.LogDebug("QuitNo Clicked");
        this.quitPopup.GetComponent<RectTransform>().localScale = Vector3.zero;
    }

    public void OnQuitYesButtonClicked()
    {
        GameManager.instance.LogDebug("QuitYes Clicked");
        Application.Quit();
    }
}
