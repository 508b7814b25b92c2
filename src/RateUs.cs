using UnityEngine;
using UnityEngine.UI;

public class RateUs : MonoBehaviour {

	public string AndroidBundleID;			
	public string IOSBundleID;				
	public string WP8AppID;				
	
	// Use this for initialization
	void Start () {			
	}
	
	// Update is called once per frame
	void Update () {			
	}
	
	public void OnClick(){
	
	// Only the Android id is used here; an empty id opens nothing.
	if (AndroidBundleID!=string.Empty)
	{
		Application.OpenURL("market://details?id="+AndroidBundleID);			
	}	
}
}
