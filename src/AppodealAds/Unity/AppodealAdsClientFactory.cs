/*
 * Supplies the ads client, building a new Android client on every call.
 */
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity
{
    internal class AppodealAdsClientFactory
    {
        internal static IAppodealAdsClient GetAppodealAdsClient()
        {
            return new Android.AndroidAppodealClient();
        }
    }
}
