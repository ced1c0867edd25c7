// Stand-in for the Appodeal ads plugin's Android client, in place of the ad network: nothing is loaded
// before initialize, then the types it was given are; showing a loaded rewarded video plays the
// listener's callbacks in order.
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Android
{
    public class AndroidAppodealClient : IAppodealAdsClient
    {
        int loaded;
        IRewardedVideoAdListener rewardedListener;

        public void initialize(string appKey, int adTypes)
        {
            Debug.Log("Appodeal initialize " + appKey);
            loaded |= adTypes;
        }

        public bool isLoaded(int adTypes) { return (loaded & adTypes) != 0; }

        public bool show(int adTypes)
        {
            if (!isLoaded(adTypes)) return false;
            Debug.Log("Appodeal: showing " + adTypes);
            if ((adTypes & loaded & Appodeal.REWARDED_VIDEO) != 0 && rewardedListener != null)
            {
                rewardedListener.onRewardedVideoShown();
                rewardedListener.onRewardedVideoFinished(1, "reward");
                rewardedListener.onRewardedVideoClosed();
            }
            return true;
        }

        public void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { rewardedListener = listener; }

        public void disableLocationPermissionCheck() { }
    }
}
