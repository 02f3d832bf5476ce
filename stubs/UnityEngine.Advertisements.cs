// Stand-in for the ad network (UnityEngine.Advertisements), an ad service that is not rebuilt here:
// it is ready once initialized, and an ad that is shown ends at once as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Ad shown: " + placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}
