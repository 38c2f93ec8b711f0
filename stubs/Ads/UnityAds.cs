// Stands in for the Unity Ads SDK: ready once initialized while the networks fill, and a shown ad
// reports what the player did with it.
using System;
using GoogleMobileAds;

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
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;

        /// <summary>
        /// What the player does with the next ad shown: watches it to the end unless a test says
        /// otherwise.
        /// </summary>
        public static ShowResult NextResult = ShowResult.Finished;

        public static void Initialize(string gameId)
        {
            initialized = true;
            Debug.Log("[Unity Ads] initialized, game id " + gameId);
        }

        public static bool IsReady()
        {
            return initialized && AdNetworks.Fill;
        }

        public static bool IsReady(string placementId)
        {
            return IsReady();
        }

        public static void Show()
        {
            Show("video", null);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!IsReady())
            {
                showOptions?.resultCallback?.Invoke(ShowResult.Failed);
                return;
            }
            Debug.Log("[Unity Ads] " + placementId + " ad shown");
            showOptions?.resultCallback?.Invoke(NextResult);
        }
    }
}
