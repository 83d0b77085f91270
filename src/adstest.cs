/*
 * Lazily created singleton that gathers several ad SDK calls behind one object. Init and Load
 * methods prepare each network, and Show methods display its ads. The coroutine methods check
 * every frame until an ad is ready and then show it. Those coroutines have to be started from a
 * MonoBehaviour, as MainMenuScene does, because this class is not one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;
using AppTrackerUnitySDK;


public class adstest
{
    /// <summary>
    /// Static settings passed to AdColony.Configure, the AdColony availability checks and the
    /// Leadbolt session start.
    /// </summary>
    public static string AppID ="YOUR_ADCOLONY_APP_ID";
	public static string Appversion = string.Empty;
	public static string ZoneID = "YOUR_ADCOLONY_ZONE_ID";
	public static string leadboltApiKey = "YOUR_LEADBOLT_API_KEY";


    public string AdmobBannerId = string.Empty;
    public string AdmobInterstitialID = string.Empty;

    public string UnityAdId = "YOUR_UNITY_ADS_GAME_ID";

    private static adstest _instance;

    public  static adstest Instance 
    {
        get 
        {
            // The instance is created on first access and reused by every later call.
            if (_instance == null) {
                _instance = new adstest ();
                return _instance;
            } else {
                return _instance;
            }
        }
    }

	// unity ads
	public void InitializeUnityAds (bool testmode = false)
	{
        Advertisement.Initialize (UnityAdId, testmode);
	}

	// Advertisement Banner
	public void Load_Admob_Banner ()
	{

		AdmobAd.Instance ().LoadBannerAd (AdmobAd.BannerAdType.BANNER, AdmobAd.AdLayout.BOTTOM_CENTER);
	}

	public void Show_Admob_Banner ()
	{
		AdmobAd.Instance ().ShowBannerAd ();
	}
	// initialize Chartboost ads
	public void InitChartboost ()
	{
		CBExternal.cacheInterstitial (CBLocation.Default);
	}

	// show Chartboost ads 
	public void ShowChartboost ()
	{
		CBExternal.showInterstitial (CBLocation.Default);
	}

	public void Load_Admob_InterstitialAd ()
	{
		AdmobAd.Instance ().LoadInterstitialAd (false);
	}

	public void Show_Admob_InterstitialAd ()
	{
		AdmobAd.Instance ().ShowInterstitialAd ();
	}

	public IEnumerator displayunityads()
	{

        // Checks once per frame with no timeout, so the coroutine keeps running until an ad
        // becomes ready.
        while(!Advertisement.IsReady()) {
            yield return null;
        }

        Advertisement.Show();
        yield return null;
    }
		

	public void InitializeAdColony()
	{
		AdColony.Configure(
			Appversion, // Arbitrary app version
			AppID, // adc_appId: provided by AdColony.  Note that this is NOT your Unity app's ID
			ZoneID // adc_zone: provided by AdColony
		);
	}

	public IEnumerator DisplayColonyAds()			
	{
		// Same per-frame wait as the Unity Ads coroutine, but for the configured AdColony zone.
		while(!AdColony.IsVideoAvailable( ZoneID ))
			yield return null;
		AdColony.ShowVideoAd( ZoneID );
	}

	public IEnumerator ShowLeadboltInterstitial()
	{
		// Uses the same "inapp" placement as CacheLeadbolt.
		while(!AppTrackerAndroid.isAdReady( "inapp" ))
			yield return null;		
		AppTrackerAndroid.loadModule( "inapp" ); // Display a "Full Page" module
	}

	public void InitLeadbolt()
	{
		AppTrackerAndroid.startSession( leadboltApiKey);

	}
	public void CacheLeadbolt()
	{
		AppTrackerAndroid.loadModuleToCache( "inapp" );
	}

	public void Init_StartApp()
	{
		StartApp.StartAppWrapper.init();// Start app Initialize.
		StartApp.StartAppWrapper.loadAd();//Start app,preload an ad.
	}
	/// <summary>
	/// Loads the next ad right after showing one, so a later call has an ad already preloaded.
	/// </summary>
	public void Show_startApp()
	{
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
	}

}
