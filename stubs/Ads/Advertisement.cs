// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that can't be had here: an ad
// is ready unless the environment variable OFFLINE is set (a device with no network), and a shown
// ad is only a log line, watched to the end.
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
        public static bool IsReady()
        {
            return IsReady(null);
        }

        public static bool IsReady(string placementId)
        {
            return string.IsNullOrEmpty(Environment.GetEnvironmentVariable("OFFLINE"));
        }

        public static void Show()
        {
            Debug.Log("Unity Ads: an ad is shown");
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: the " + placementId + " ad is shown");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
