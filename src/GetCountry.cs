/*
 * On first launch, decides whether to ask for ad consent. It reads the device's country from a
 * JSON endpoint and shows the consent panel if that country is in Codes or the reply is empty;
 * otherwise it loads the next scene. Later launches skip the lookup and start ads only if consent
 * was stored as given. The consent buttons store the answer, start ads on yes, and load
 * LoadedScene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

/// <summary>
/// Shape of the JSON reply; only country is read.
/// </summary>
[System.Serializable]
public class Stats {
    public string ip;
    public string hostname;
    public string city;
    public string region;
    public string country;
    public string loc;
    public string postal;
    public string org;
}
public class GetCountry : MonoBehaviour
{
    public GameObject PanelQ;
    public GameObject Loading;
    public GoogleAnalyticsV3 componentAnalitycs;
    public string linq;
    public string LoadedScene;
    public string _return;
    public string[] Codes;
    public string appKey = string.Empty;
    int j;
    void Start()
    {
        componentAnalitycs = FindObjectOfType<GoogleAnalyticsV3>();
        componentAnalitycs.StartSession();
        componentAnalitycs.LogScreen("Main Menu");
        // GDPR is set to 1 before the request finishes, so if the app closes mid-lookup, later
        // launches load the scene without ads and never ask.
        if (PlayerPrefs.GetInt("GDPR") == 0)
        {
            WWW www = new WWW(linq);

            StartCoroutine(GetCountryCode(www));

            PlayerPrefs.SetInt("GDPR", 1);
        }
        else if (PlayerPrefs.GetInt("GDPRQ") == 1)
        {
            Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);
            SceneManager.LoadScene(LoadedScene);
        }
        else SceneManager.LoadScene(LoadedScene);
    }
    private IEnumerator GetCountryCode(WWW www)
    {

        yield return www;



        // An empty reply, as from a failed request, falls back to showing the question.
        if (www.text.Length > 0)
        {
            Stats stats = JsonUtility.FromJson<Stats>(www.text);
            _return = stats.country;
            CheckCountryCode();
        }
        else OpenQ();
    }
    void CheckCountryCode()
    {
        // j counts codes that did not match. It reaches Codes.Length only when nothing matched,
        // because a match breaks out first; an empty Codes array loads the scene at once.
        j = 0;
        for (int i = 0; i < Codes.Length; i++)
        {
            if (_return == Codes[i])
            {
                PlayerPrefs.SetString("Cod", Codes[i]);
                OpenQ();
                break;
            }
            else j++;
        }
        if (j == Codes.Length)
        {
            PlayerPrefs.SetString("Cod", "NON");
            SceneManager.LoadScene(LoadedScene);
        }
    }
    
    public void LearnMore()
    {
        Application.OpenURL("https://lanrolio.wixsite.com/privacy-policy");
    }
    public void OpenQ()
    {

        PanelQ.SetActive(true);
        Loading.SetActive(false);
    }
    public void CloseWYes()
    {
        Appodeal.disableLocationPermissionCheck();
        // Ads start for interstitials and rewarded video only after consent, either here or in
        // Start on later launches.
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);
        PlayerPrefs.SetInt("GDPRQ", 1);
        SceneManager.LoadScene(LoadedScene);
    }
    public void CloseWNo()
    {
        // A stored 0 makes later launches load the scene without starting ads.
        PlayerPrefs.SetInt("GDPRQ", 0);
        SceneManager.LoadScene(LoadedScene);
    }
}
