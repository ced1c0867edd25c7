/*
 * Pays a one-time bonus of 10000 coins when an Android app with package id bundleIds is installed,
 * and stores that id under the PlayerPrefs key "InstallApp" so the bonus is not paid again. Until
 * the app is found, PanelCoins is shown, and ClotePanel hides it.
 */
using UnityEngine;

public class Find: MonoBehaviour
{
    public GameObject PanelCoins;
    public bool isinst;
    public string bundleIds;
	void Start()
	{
		if (PlayerPrefs.GetString("InstallApp")== bundleIds)
		{
			PanelCoins.SetActive(false);
		}
		else
		{
		isinst = IsAppInstalled(bundleIds);
		
			if(isinst)
			{
			PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+10000);
			PlayerPrefs.SetString("InstallApp", bundleIds);
			PanelCoins.SetActive(false);

			}
			else
			{
			PanelCoins.SetActive(true);
			}
		}

	}
	public void ClotePanel()
	{
		PanelCoins.SetActive(false);
	}

	public bool IsAppInstalled(string bundleID) 
	{ 

	    AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
	    AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"); 
	    AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager"); 
	    Debug.Log(" ********LaunchOtherApp "); 
	    AndroidJavaObject launchIntent = null; 
	    
	    try 
	    { 
	         
	        // getLaunchIntentForPackage returns null for a package that is absent or has no
	        // launcher entry, and an exception also leaves launchIntent null, so both count as not
	        // installed.
	        launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID); 
	         
	    } 
	    catch (System.Exception e) 
	    { 
	        Debug.Log("exception" + e.Message); 
	    } 

		if(launchIntent == null)
		{
		return false;
		}
		else
		{
		return true;
		}

	     
	}
}
