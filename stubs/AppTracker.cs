// Stand-in for the Leadbolt AppTracker SDK (AppTrackerUnitySDK): logs each call, shows no ad.
using System.Collections.Generic;
using UnityEngine;

namespace AppTrackerUnitySDK
{
    public static class AppTrackerAndroid
    {
        static readonly HashSet<string> cached = new HashSet<string>();

        public static void startSession(string key) { Debug.Log("Leadbolt: session started with " + key); }

        public static void loadModuleToCache(string placement)
        {
            cached.Add(placement);
            Debug.Log("Leadbolt: " + placement + " cached");
        }

        public static bool isAdReady(string placement) { return cached.Contains(placement); }
        public static void loadModule(string placement) { Debug.Log("Leadbolt: " + placement + " shown"); }
    }
}
