/*
 * Main menu controller. It shows one group of panels at a time and mirrors the stored settings
 * (joystick side, music, sound, particles) as on/off button pairs. It keeps the player's name in
 * PlayerPrefs and gates online play on internet reachability. It registers itself as the
 * rewarded-video listener, shows the ad button whenever a video is loaded and adds 1000 money when
 * one finishes. BackMenu and PlayerPrefsSet are the shared reset points that several buttons
 * return through.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;


public class MainMenu : MonoBehaviour, IRewardedVideoAdListener
{
    public GameObject ShopsPanel;

    public GameObject ShopSkin;

    public GameObject ShopWeapon;

    public GameObject ShopBoosters;

    public GameObject ButtonMainMenuPanel;

    public GameObject SettingsPanel;


    public GameObject JoyTextLeft;
    public GameObject JoyTextRight;
    public GameObject BGMOnBTN;
    public GameObject BGMOffBTN;
    public GameObject SoundFXOnBTN;
    public GameObject SoundFXOffBTN;
    public GameObject ParticleOnBTN;
    public GameObject ParticleOffBTN;

    public GameObject PanelOnlineBTN;
    public GameObject PanelExit;
    public GameObject PanelConnecting;
    public GameObject PanelNoEnternet;
    public GameObject PanelName;
    public GameObject ShowAds;

    public GameObject PPobj;

    public InputField myName;

    public Text[] myNameText;

    /// <summary>
    /// Whole seconds since the last ad check, truncated from adCheckTimer.
    /// </summary>
    public int j;
    private float adCheckTimer;

    public void PP()
    {
        // Clears the stored GDPR value and reloads scene 0.
        PlayerPrefs.SetInt("GDPR",0);
        SceneManager.LoadScene(0);
    }

    void Start()
    {
        
        // The object stays visible unless the stored string equals "NON".
        if(PlayerPrefs.GetString("Cod") != "NON")
        {
            PPobj.SetActive(true);
        }
        else
        {
            PPobj.SetActive(false);
        }
        

        // The language is overwritten from the device language on every visit: Russian gives 0 and
        // anything else 1. A choice made with SetLanguageRus therefore lasts only until the menu
        // loads again.
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            PlayerPrefs.SetInt("language", 0);
        }
        else
        {
            PlayerPrefs.SetInt("language", 1);
        }

        ShowAds.SetActive(false);

        // Registered before any video is shown, so the load, show and finish callbacks below reach
        // this instance.
        Appodeal.setRewardedVideoCallbacks(this);

        BackMenu();
        PlayerPrefsSet();

        // When the stored name is empty, a default name is saved first and then the name panel
        // opens. Reads of MyName therefore return a name even if the panel is left without saving.
        if (PlayerPrefs.GetString("MyName") == string.Empty)
        {
            PlayerPrefs.SetString("MyName","Player01");

            OpenNameChange();
            
        }

        myName.text = PlayerPrefs.GetString("MyName");

        // The ad button starts hidden and appears here only if a video is already loaded.
        // Otherwise the check in Update or onRewardedVideoLoaded shows it later.
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            ShowAds.SetActive(true);
        }

    }

    private void Update()
    {
        adCheckTimer += 1f * Time.deltaTime;
        j = (int)adCheckTimer;

        // Polls once every 10 seconds: at 10.02 seconds j is 10, so the check runs and both
        // counters go back to zero.
        if (j >= 10)
        {
            if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
            {
                ShowAds.SetActive(true);
            }
            j = 0;
            adCheckTimer = 0f;
        }
       
        // Every name label is rewritten each frame, so a saved name appears everywhere without a
        // separate refresh call.
        for (int i = 0; i < myNameText.Length; i++)
        {
            myNameText[i].text = PlayerPrefs.GetString("MyName");
        }
    }

    public void CloseNoEnternet()
    {
        PanelNoEnternet.SetActive(false);
    }

    public void GoToAngry()
    {
        Application.OpenURL("market://details?id=com.Daltatro.StickmanDestruction2018Editor");
    }

    public void BackMenu()
    {
        ButtonMainMenuPanel.SetActive(true);
        ShopsPanel.SetActive(false);
        // The skin shop is left active so that it is the tab shown when the shops panel next
        // opens.
        ShopSkin.SetActive(true);
        ShopWeapon.SetActive(false);
        ShopBoosters.SetActive(false);
        SettingsPanel.SetActive(false);
        PanelOnlineBTN.SetActive(false);
        PanelExit.SetActive(false);
        PanelConnecting.SetActive(false);
        PanelNoEnternet.SetActive(false);
        PanelName.SetActive(false);
        // Re-syncs the settings buttons with the stored values.
        PlayerPrefsSet();
    }

    public void YouTube()
    {
    }

    public void PlayerPrefsSet()
    {
        // Each setting uses 0 for on (left for the joystick) and any other value for off (right),
        // and exactly one button of each pair is shown.
        if (PlayerPrefs.GetInt("Joy") == 0)
        {
            JoyTextLeft.SetActive(true);
            JoyTextRight.SetActive(false);
        }
        else
        {
            JoyTextLeft.SetActive(false);
            JoyTextRight.SetActive(true);
        }

        if (PlayerPrefs.GetInt("BGM") == 0)
        {
            BGMOnBTN.SetActive(true);
            BGMOffBTN.SetActive(false);
        }
        else
        {
            BGMOnBTN.SetActive(false);
            BGMOffBTN.SetActive(true);
        }

        if (PlayerPrefs.GetInt("SFX") == 0)
        {
            SoundFXOnBTN.SetActive(true);
            SoundFXOffBTN.SetActive(false);
        }
        else
        {
            SoundFXOnBTN.SetActive(false);
            SoundFXOffBTN.SetActive(true);
        }

        if (PlayerPrefs.GetInt("PRT") == 0)
        {
            ParticleOnBTN.SetActive(true);
            ParticleOffBTN.SetActive(false);
        }
        else
        {
            ParticleOnBTN.SetActive(false);
            ParticleOffBTN.SetActive(true);
        }
    }

    public void ResetShop()
    {
        ShopSkin.SetActive(false);
        ShopWeapon.SetActive(false);
        ShopBoosters.SetActive(false);
    }

    public void OpenShops()
    {
        ShopsPanel.SetActive(true);
        ButtonMainMenuPanel.SetActive(false);
    }

    public void OpenSettings()
    {
        SettingsPanel.SetActive(true);
        ButtonMainMenuPanel.SetActive(false);
    }

    public void SetLanguageRus()
    {
        // Flips the stored language: 0 becomes 1 and any other value becomes 0.
        if (PlayerPrefs.GetInt("language") == 0)
        {
            PlayerPrefs.SetInt("language", 1);
        }
        else
        {
            PlayerPrefs.SetInt("language", 0);
        }
    }

    public void SetJoyLeft()
    {
        // Toggles between 0 and 1, so any stored value other than 1 becomes 1.
        if (PlayerPrefs.GetInt("Joy") == 1)
        {
            PlayerPrefs.SetInt("Joy", 0);
            PlayerPrefsSet();
        }
        else
        {
            PlayerPrefs.SetInt("Joy", 1);
            PlayerPrefsSet();
        }
    }

    public void BGMOn()
    {
        // The value is stored before BGM.StartMusic runs, and both the on and off handlers make
        // the same call.
        PlayerPrefs.SetInt("BGM", 0);
        PlayerPrefsSet();
        BGM.StartMusic();
    }

    public void BGMOff()
    {
        PlayerPrefs.SetInt("BGM", 1);
        PlayerPrefsSet();
        BGM.StartMusic();
    }

    public void SoundFXOn()
    {
        PlayerPrefs.SetInt("SFX", 0);
        PlayerPrefsSet();
    }

    public void SoundFXOff()
    {
        PlayerPrefs.SetInt("SFX", 1);
        PlayerPrefsSet();
    }

    public void ParticleOn()
    {
        PlayerPrefs.SetInt("PRT", 0);
        PlayerPrefsSet();
    }

    public void ParticleOff()
    {
        PlayerPrefs.SetInt("PRT", 1);
        PlayerPrefsSet();
    }

    public void OpenShopSkin()
    {
        ResetShop();
        ShopSkin.SetActive(true);
    }

    public void OpenShopWeapon()
    {
        ResetShop();
        ShopWeapon.SetActive(true);
    }

    public void OpenShopBoosters()
    {
        ResetShop();
        ShopBoosters.SetActive(true);
    }

    public void MoreGame()
    {
    }

    public void ADSBTN()
    {
    }

    public void QuitGame()
    {
        PanelExit.SetActive(true);
        ButtonMainMenuPanel.SetActive(false);
    }

    public void QuitYes()
    {
        Application.Quit();
    }

    public void QuitNo()
    {
        BackMenu();
    }

    public void P1()
    {
       SceneManager.LoadScene("1P");
     }

    public void P2()
    {
       SceneManager.LoadScene("2P");

     }

    public void OpenNameChange()
    {
        PanelName.SetActive(true);
    }

    public void SaveMyName()
    {
        // An empty input is not stored; the default name is saved instead, and the panel closes
        // either way.
        if (!string.IsNullOrEmpty(myName.text))
        {
            
                PlayerPrefs.SetString("MyName",myName.text);
                PanelName.SetActive(false);
        }
        else
        {
            
                PlayerPrefs.SetString("MyName", "Player01");
                PanelName.SetActive(false);
        }
    }

    public void MP()
    {
        // When offline, only the no-internet panel opens and the main buttons stay. When online,
        // the online options replace the main buttons.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            PanelNoEnternet.SetActive(true);
        }
        else
        {
            PanelOnlineBTN.SetActive(true);
            ButtonMainMenuPanel.SetActive(false);
        }

    }



    public void Dissconect()
    {
        PanelConnecting.SetActive(false);
    }

    public void showRewardedVideo()
    {
        Appodeal.show(Appodeal.REWARDED_VIDEO);
        // The button hides as soon as a video is requested and returns when the next one loads.
        ShowAds.SetActive(false);
    }

    public void SetMoneyBTN() {
        // Adds 100000 to the stored balance with no check or cost.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 100000);
    }

    public void onRewardedVideoLoaded()
    {
        ShowAds.SetActive(true);
    }

    public void onRewardedVideoFailedToLoad()
    {
        Debug.Log("Rewarded Video failed");
    }

    public void onRewardedVideoShown() {
        ShowAds.SetActive(false);
    }
    public void onRewardedVideoClosed() { }
    /// <summary>
    /// Grants 1000 money once the video finishes.
    /// </summary>
    public void onRewardedVideoFinished(int amount, string name) {
        Debug.Log("Rewarded Video Reward: " + amount + " " + name);
        // The grant is a fixed 1000 whatever amount the ad network reports; amount and name are
        // only logged.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+1000);
    }
}
