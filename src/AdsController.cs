/*
 * Initializes Unity Ads and the Android AdMob controller when the object wakes, then tracks
 * whether an interstitial has finished loading. The static CreateFullScreen uses this to either
 * show the interstitial or request a new one. The readiness flag is static and shared by all
 * callers. It is set by the loaded event subscribed in Start and cleared just before each show, so
 * each loaded interstitial is shown at most once.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsController : MonoBehaviour
{
    private const string iOS_Interstitial_ID = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
    private const string iOS_Banner_ID = "YOUR_IOS_BANNER_AD_UNIT_ID";
    private const string Android_Banner_ID = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
    private const string Android_Interstitial_ID = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
    private const string WP8_Banner_ID = "YOUR_WP8_BANNER_AD_UNIT_ID";
    private const string WP8_Interstitial_ID = "YOUR_WP8_INTERSTITIAL_AD_UNIT_ID";

    static bool interCreated = false;
    static bool adIsCahced = false;

    public static GoogleMobileAds.Api.InterstitialAd adInterstitial;

    static bool IsInterstisialsAdReady = false;


    static AdsController singleton = null;

    void Awake()
    {
        // AdMob setup happens only inside this branch, so where Unity Ads reports no support, the
        // AdMob controller is not initialized here.
        if (Advertisement.isSupported)
        {
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            SA_Singleton<AndroidAdMobController>.instance.Init(Android_Banner_ID);
            SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(Android_Interstitial_ID);
        }
        else
        {
            Debug.Log("Platform not supported");
        }
    }

    void Start()
    {
        AndroidAdMobController.instance.OnInterstitialLoaded += OnInterstisialsLoaded;
    }


    void OnInterstisialsLoaded()
    {   //Use this if you want to do something when add is loaded.....

        IsInterstisialsAdReady = true;
    }

    public static void CreateFullScreen()
    {

        if (IsInterstisialsAdReady)
        {
            IsInterstisialsAdReady = false;
            AndroidAdMobController.instance.ShowInterstitialAd();
        }
        else//这里是为了当预加载失败时没有广告时，会重新尝试加载广告
        {
            // With nothing loaded, this call only requests an interstitial, and nothing is shown
            // now; a later call can show it once the loaded event sets the flag.
            AndroidAdMobController.instance.StartInterstitialAd();
        }



    }



}
