/*
 * When the scene starts, finds the GoogleAnalyticsV3 component, starts a session and logs the main
 * menu screen. It then initializes Appodeal for interstitial and rewarded video ads.
 */
using UnityEngine;

// Import the library namespace.
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class Ads : MonoBehaviour {

	public GoogleAnalyticsV3 componentAnalitycs;
	public string appKey = "YOUR_APPODEAL_APP_KEY";

	// Use this for initialization
	void Start () {
		componentAnalitycs = FindObjectOfType<GoogleAnalyticsV3>();
		componentAnalitycs.StartSession();
		componentAnalitycs.LogScreen("Main Menu");

		Appodeal.disableLocationPermissionCheck();
		Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);

	}
}
