// Stand-in for the AdMob plug-in (AdmobAd): logs each call, shows no ad.
using UnityEngine;

public class AdmobAd
{
    public enum BannerAdType { BANNER }
    public enum AdLayout { BOTTOM_CENTER }

    static readonly AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance() { return instance; }
    public void LoadBannerAd(BannerAdType type, AdLayout layout) { Debug.Log("AdMob: " + type + " banner loaded at " + layout); }
    public void ShowBannerAd() { Debug.Log("AdMob: banner shown"); }
    public void LoadInterstitialAd(bool hidden) { Debug.Log("AdMob: interstitial loaded" + (hidden ? ", hidden" : "")); }
    public void ShowInterstitialAd() { Debug.Log("AdMob: interstitial shown"); }
}
