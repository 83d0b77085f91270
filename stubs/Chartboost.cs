// Stand-in for the Chartboost SDK (ChartboostSDK): logs each call, shows no ad.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public static readonly CBLocation Default = new CBLocation("Default");
        public override string ToString() { return name; }
    }

    public static class CBExternal
    {
        public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial cached at " + location); }
        public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial shown at " + location); }
    }
}
