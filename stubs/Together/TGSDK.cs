// Stand-in for the Together ad SDK (an ad service is not rebuilt): no ad is shown. Once initialised
// and preloaded an ad can show; it ends on the next frame and then calls the success callback, or
// the failed one when a test has asked for a failure.
using System;
using UnityEngine;

namespace Together
{
    public static class TGSDK
    {
        static bool initialised;
        static bool preloaded;

        // Set by a test: the next ad fails.
        public static bool FailNextAd;

        public static Action<string, string> AdShowSuccessCallback;
        public static Action<string, string, string> AdShowFailedCallback;

        public static void Initialize(string appId)
        {
            initialised = true;
            preloaded = false;
        }

        public static void PreloadAd()
        {
            preloaded = initialised;
        }

        public static bool CouldShowAd(string sceneId) => initialised && preloaded;

        public static void ShowAd(string sceneId)
        {
            bool fail = FailNextAd;
            FailNextAd = false;
            Engine.NextFrame(() =>
            {
                if (fail)
                {
                    AdShowFailedCallback?.Invoke(sceneId, "ad failed", "no fill");
                }
                else
                {
                    AdShowSuccessCallback?.Invoke(sceneId, "ad shown");
                }
            });
        }
    }
}
