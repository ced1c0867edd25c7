/*
 * Bridges a Java permission callback to a C# listener. The Java side calls the two private methods
 * by name through AndroidJavaProxy, and each passes its integer result unchanged to the listener
 * given at construction.
 */
using UnityEngine;

namespace AppodealAds.Unity.Android
{
    public class AppodealPermissionCallbacks : AndroidJavaProxy
    {
        private Common.IPermissionGrantedListener listener;
        internal AppodealPermissionCallbacks(Common.IPermissionGrantedListener listener)
            : base("com.appodeal.ads.utils.PermissionsHelper$AppodealPermissionCallbacks")
        {
            this.listener = listener;
        }

        private void writeExternalStorageResponse(int result)
        {
            listener.writeExternalStorageResponse(result);
        }

        private void accessCoarseLocationResponse(int result)
        {
            listener.accessCoarseLocationResponse(result);
        }
    }
}
