/*
 * Shows an AdMob interstitial before enabling SplashScript; the static isAdShow flag skips the ad
 * on later loads and enables the splash after 1 s instead.
 */
using UnityEngine;

public class showingAd : MonoBehaviour {
    public static bool isAdShow = false;
    void Awake(){
        if (!isAdShow)
        {
            AdMob.requestInterstital(UtilityClass.android_Interstitial_ID, UtilityClass.IOS_Interstitial_ID);
            // Polls every 0.5 s, re-requesting until an ad is ready; the 6 s EnableSplash call is
            // the fallback if none loads.
            InvokeRepeating("ShowIngAdmob",1,0.5f);
            Invoke("EnableSplash",6);
        }
        else Invoke("EnableSplash",1);
    }
    void EnableSplash()
    {
       CancelInvoke("ShowIngAdmob");
       isAdShow = true;
        GetComponent<SplashScript>().enabled = true;
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void ShowIngAdmob()
    {
        if (AdMob.isInterstitalReady())
        {
            AdMob.displayInterstital();
            CancelInvoke("ShowIngAdmob");
            CancelInvoke("EnableSplash");
            // Replaces the 6 s fallback so the splash starts 2 s after the ad is displayed.
            Invoke("EnableSplash", 2);
            isAdShow = true;
        }
        else AdMob.requestInterstital(UtilityClass.android_Interstitial_ID, UtilityClass.IOS_Interstitial_ID);
    }
}
