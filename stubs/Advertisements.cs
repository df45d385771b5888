// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements), an ad service: nothing is
// shown, each show is logged, and a rewarded show reports that the ad was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // Not Unity API: whether an ad is ready, set by the host or a test.
        public static bool ready;

        public static bool IsReady() => ready;
        public static bool IsReady(string placementId) => ready;

        public static void Show() => Debug.Log("Unity Ads: showing an ad");

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: showing " + placementId);
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
