// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): logs each call, shows no ad.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Debug.Log("Unity Ads initialized: " + gameId + (testMode ? " (test mode)" : ""));
        }

        public static bool IsReady() { return initialized; }
        public static void Show() { Debug.Log("Unity Ads: ad shown"); }
    }
}
