// Stand-in for the StartApp SDK (StartApp): logs each call and knows whether its ad is on screen.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool onScreen;

        public static void init() { Debug.Log("StartApp: initialized"); }
        public static void loadAd() { Debug.Log("StartApp: ad loaded"); }

        public static void showAd()
        {
            onScreen = true;
            Debug.Log("StartApp: ad shown");
        }

        public static bool onBackPressed(string objectName)
        {
            if (!onScreen)
                return false;
            onScreen = false;
            Debug.Log("StartApp: ad closed for " + objectName);
            return true;
        }
    }
}
