// Stand-in for the AdColony SDK (AdColony): logs each call, shows no video.
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
    static readonly HashSet<string> zones = new HashSet<string>();

    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
        zones.UnionWith(zoneIds);
        Debug.Log("AdColony configured: " + appId + ", zones " + string.Join(", ", zoneIds));
    }

    public static bool IsVideoAvailable(string zone) { return zones.Contains(zone); }
    public static void ShowVideoAd(string zone) { Debug.Log("AdColony: video shown in " + zone); }
}
