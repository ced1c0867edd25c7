// Stand-in for the Appodeal ads plugin's API: each call goes to the client that the project's own
// AppodealAdsClientFactory gives.
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int REWARDED_VIDEO = 128;

        static IAppodealAdsClient client;

        static IAppodealAdsClient getInstance()
        {
            if (client == null) client = AppodealAdsClientFactory.GetAppodealAdsClient();
            return client;
        }

        public static void initialize(string appKey, int adTypes) { getInstance().initialize(appKey, adTypes); }
        public static bool isLoaded(int adTypes) { return getInstance().isLoaded(adTypes); }
        public static bool show(int adTypes) { return getInstance().show(adTypes); }
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { getInstance().setRewardedVideoCallbacks(listener); }
        public static void disableLocationPermissionCheck() { getInstance().disableLocationPermissionCheck(); }
    }
}
