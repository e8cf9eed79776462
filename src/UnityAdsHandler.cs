/*
 * Starts Unity Ads with the Android ID from UtilityClass, with test mode off, if it is not already
 * started. showWhenReady checks once per frame until an ad is ready, then shows it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if(Advertisement.isInitialized == false)
        {
            Advertisement.Initialize(UtilityClass.android_UnityID, false);
        }


    }

    IEnumerator showWhenReady()
    {
        while(Advertisement.IsReady() == false)
        {
            yield return null;
        }
        Advertisement.Show();
    }

    public void UnityAdInitialized()
    {

    }

}
