// Stand-in for the Chartboost SDK (ChartboostSDK): logs each call, shows no ad.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class CBExternal
    {
        public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial cached"); }
        public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial shown"); }
    }
}
