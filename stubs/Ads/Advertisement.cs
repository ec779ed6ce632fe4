// Stand-in of the ad network (Unity Ads): a video is ready unless Ready is set false, Show ends at once as finished, the banner only keeps whether it shows.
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
        public static bool Ready = true; // stand-in: false means no ad can be had

        public static bool IsReady(string placementId)
        {
            return Ready;
        }

        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            if (Ready)
            {
                Runtime.Log.WriteLine("ad shown: " + placementId);
            }
            if (showOptions != null && showOptions.resultCallback != null)
            {
                showOptions.resultCallback(Ready ? ShowResult.Finished : ShowResult.Failed);
            }
        }

        public static class Banner
        {
            public static bool isShowing; // stand-in: whether the banner shows

            public static void Show(string placementId)
            {
                isShowing = true;
            }

            public static void Hide(bool destroy = false)
            {
                isShowing = false;
            }
        }
    }
}
