// Stand-in for the Appodeal ads plugin: the listener and client interfaces the scripts and the API use.
namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();
        void onRewardedVideoFailedToLoad();
        void onRewardedVideoShown();
        void onRewardedVideoFinished(int amount, string name);
        void onRewardedVideoClosed();
    }

    public interface IPermissionGrantedListener
    {
        void writeExternalStorageResponse(int result);
        void accessCoarseLocationResponse(int result);
    }

    public interface IAppodealAdsClient
    {
        void initialize(string appKey, int adTypes);
        bool isLoaded(int adTypes);
        bool show(int adTypes);
        void setRewardedVideoCallbacks(IRewardedVideoAdListener listener);
        void disableLocationPermissionCheck();
    }
}
