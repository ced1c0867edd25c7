/*
 * Shows an Appodeal interstitial only when one has finished loading, and opens a store search page
 * from a button.
 */
using UnityEngine;

using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class ADSManager : MonoBehaviour {


	public static void ShowIn()
    {
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
        {
            Appodeal.show(Appodeal.INTERSTITIAL);
        }
    }

    public void BanerSOpen()
    {
        Application.OpenURL("market://search?q=pub:daltatro");
    }
	
}
