/*
 * Holds public static strings, paired per mobile platform, that code can read without an instance;
 * the class adds no behavior and its constructor is empty.
 */
using UnityEngine;

public class UtilityClass
{

  

    public static string Android_PackagName = "com.examplestudio.hitmansniper.shooting";
    public static string IOS_PackageName = "com.examplepublisher.hitmansniper.shooting";

    public static string android_Interstitial_ID = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
    public static string IOS_banner_ID = "YOUR_IOS_BANNER_AD_UNIT_ID";
    public static string IOS_Interstitial_ID = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
    public static string android_UnityID = "YOUR_UNITY_ADS_GAME_ID";
    public static string IOS_UnityID = "YOUR_UNITY_ADS_GAME_ID";

    public UtilityClass()
    {
    }

}
