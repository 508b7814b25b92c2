// Stand-in for the ConsoliAds ad SDK: it shows no ad; it logs the placement it was asked for.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex)
    {
        Debug.Log("ConsoliAds: interstitial " + sceneIndex + " (stand-in: no ad shown)");
    }
}
