/*
 * Runs the screens of the endless mode. On load it clears the start and fight flags of every other
 * mode, then shows only the weapon and booster buttons whose stored PlayerPrefs counts say the
 * player owns them. CloseToStart1 hides the start panel and sets isStart. Each booster or weapon
 * button hides itself and raises isBooster. WinLose is static and works through PanelLoseS and
 * CountAIText2, which Start copies from the instance fields, so Start must run before WinLose is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;

public class InvModeUIMenu : MonoBehaviour
{

    public GameObject StartPanel;
    public GameObject ImgTimer;
    public GameObject PausePanel;
    public GameObject PanelLose;
    /// <summary>
    /// Static copy of PanelLose, filled in Start, so the static WinLose can reach the panel without
    /// an instance.
    /// </summary>
    public static GameObject PanelLoseS = null;
    public GameObject[] Boosters;
    public GameObject[] Weapons;


	public static bool isStart;
    public static bool isBooster;
    /// <summary>
    /// Kill count for the current run. Start zeroes it, Update displays it, and WinLose compares it
    /// with the saved best score.
    /// </summary>
    public static int CountAIDes;

    /// <summary>
    /// The chosen weapon as a 1-based number: the button for Weapons[0] stores 1 and the one for
    /// Weapons[10] stores 11.
    /// </summary>
    public static int SetWeapon;


    public Text CountAIText;
    public Text CountAIText22;
    /// <summary>
    /// Static copy of CountAIText22, set in Start and used by WinLose for the final score line.
    /// </summary>
    public static Text CountAIText2;

    void Start ()
    {
        CountAIDes = 0;

        // The fight flags of all countdown scripts are statics that survive scene loads, so they
        // are cleared here before this mode's own countdown can raise one.
        CountDounBonus.Fight = false;
        CountDown.Fight = false;
        CountDownInv.Fight = false;
        CountDownInvMode.Fight = false;
        MPCountDown.Fight = false;


        CountAIText2 = CountAIText22;
        PanelLoseS = PanelLose;

        // Every button starts hidden and the checks below turn back on only the owned ones, so
        // Weapons needs at least 11 entries and Boosters at least 6.
        for (int i = 0; i < Boosters.Length; i++)
        {
            Boosters[i].SetActive(false);
        }

        for (int i = 0; i < Weapons.Length; i++)
        {
            Weapons[i].SetActive(false);
        }

        // An item shows when its stored count is above zero; a missing key reads as 0 and keeps
        // the item hidden.
        if (PlayerPrefs.GetInt("stick") > 0)
        {
            Weapons[0].SetActive(true);
        }

        if (PlayerPrefs.GetInt("knife") > 0)
        {
            Weapons[1].SetActive(true);
        }

        if (PlayerPrefs.GetInt("hammer") > 0)
        {
            Weapons[2].SetActive(true);
        }


        if (PlayerPrefs.GetInt("duals") > 0)
        {
            Weapons[3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("gun") > 0)
        {
            Weapons[4].SetActive(true);
        }

        if (PlayerPrefs.GetInt("lasers") > 0)
        {
            Weapons[5].SetActive(true);
        }

        if (PlayerPrefs.GetInt("Ssword") > 0)
        {
            Weapons[6].SetActive(true);
        }
        if (PlayerPrefs.GetInt("gunL1") > 0)
        {
            Weapons[7].SetActive(true);
        }
        if (PlayerPrefs.GetInt("gunL2") > 0)
        {
            Weapons[8].SetActive(true);
        }


        if (PlayerPrefs.GetInt("kastet") > 0)
        {
            Weapons[9].SetActive(true);
        }


        if (PlayerPrefs.GetInt("bulova") > 0)
        {
            Weapons[10].SetActive(true);
        }

        if (PlayerPrefs.GetInt("shield") > 0)
        {
            Boosters[0].SetActive(true);
        }

        if (PlayerPrefs.GetInt("force") > 0)
        {
            Boosters[1].SetActive(true);
        }

        if (PlayerPrefs.GetInt("speed") > 0)
        {
            Boosters[2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("health") > 0)
        {
            Boosters[3].SetActive(true);
        }

        if (PlayerPrefs.GetInt("dead") > 0)
        {
            Boosters[4].SetActive(true);
        }

        // Unlike the other checks this one uses != 0, so a negative stored count still shows this
        // button.
        if (PlayerPrefs.GetInt("invulnerability") != 0 )
        {
            Boosters[5].SetActive(true);
        }

        isBooster = false;
        isStart = false;
        // The other modes' start flags are statics too, and they are reset so that none of them
        // reads true in this scene.
        UIPlayMode.isStart = false;
        InvUIMenu.isStart = false;
        MPModeUI.isStart = false;
        BonusMenu.isStart = false;

        // Restores normal speed, which WinLose or Pause may have left at 0.4 or 0 in an earlier
        // scene.
        Time.timeScale = 1f;
        StartPanel.SetActive(true);
        ImgTimer.SetActive(false);
        PausePanel.SetActive(false);
        PanelLose.SetActive(false);

        
    }

    public static void WinLose()
    {
        // Nothing happens while the player still has health, so the method can be called
        // repeatedly. Once health is at or below zero it slows time to 0.4, shows the lose panel
        // and records the score.
        if (PlayerHealth.Health <= 0)
        {
            Time.timeScale = 0.4f;
            PanelLoseS.SetActive(true);

            CountAIText2.text = "(Score:"+CountAIDes.ToString()+")";

            // The best score is only ever raised: with 12 stored and 15 this run it saves 15,
            // while with 20 stored it keeps 20.
            if (PlayerPrefs.GetInt("InvScore") < CountAIDes)
            {
                PlayerPrefs.SetInt("InvScore",CountAIDes);
            }
        }

       
    }

    void Update()
    {
        CountAIText.text = CountAIDes.ToString();
    }

    public void BackToMenu()
    {
        Time.timeScale = 1f;
        // The interstitial is requested before build index 2 is loaded.
        Appodeal.show(Appodeal.INTERSTITIAL);
        SceneManager.LoadScene(2);
    }

    public void Pause()
    {
        PausePanel.SetActive(true);
        // A time scale of 0 freezes all Time.deltaTime-driven movement until Continue sets it back
        // to 1.
        Time.timeScale = 0;
    }

    public void Continue()
    {
        Time.timeScale = 1f;
        PausePanel.SetActive(false);
    }

    public void Restart()
    {
        PanelLose.SetActive(false);
        Time.timeScale = 1f;
        Appodeal.show(Appodeal.INTERSTITIAL);
        // Reloads the endless-mode scene by name, which runs Start again and resets the score and
        // all flags.
        Application.LoadLevel("InvMode");
    }

    public void CloseToStart1()
    {
        Time.timeScale = 1f;
        StartPanel.SetActive(false);
        // isStart stays false from Start until this button is pressed. The time scale is forced
        // back to 1 here as well.
        isStart = true;
        ImgTimer.SetActive(true);
    }



    public void Booster1()
    {
        // Each booster button works once per run: it hides itself, and nothing in this class shows
        // it again until Start runs on the next load.
        Boosters[0].SetActive(false);
        isBooster = true;
    }

    public void Booster2()
    {
        Boosters[1].SetActive(false);
        isBooster = true;
    }

    public void Booster3()
    {
        Boosters[2].SetActive(false);
        isBooster = true;
    }

    public void Booster4()
    {
        Boosters[3].SetActive(false);
        isBooster = true;
    }

    public void Booster5()
    {
        Boosters[4].SetActive(false);
        isBooster = true;
    }

    public void Booster6()
    {
        Boosters[5].SetActive(false);
        isBooster = true;
    }

    public void Weapon1()
    {
        // Weapon buttons hide themselves like boosters and also set isBooster. They then store the
        // weapon number and raise WeaponLVL.isActive.
        Weapons[0].SetActive(false);
        isBooster = true;
        SetWeapon = 1;
        WeaponLVL.isActive = true;
    }

    public void Weapon2()
    {
        Weapons[1].SetActive(false);
        isBooster = true;
        SetWeapon = 2;
        WeaponLVL.isActive = true;
    }

    public void Weapon3()
    {
        Weapons[2].SetActive(false);
        isBooster = true;
        SetWeapon = 3;
        WeaponLVL.isActive = true;
    }

    public void Weapon4()
    {
        Weapons[3].SetActive(false);
        isBooster = true;
        SetWeapon = 4;
        WeaponLVL.isActive = true;
    }

    public void Weapon5()
    {
        Weapons[4].SetActive(false);
        isBooster = true;
        SetWeapon = 5;
        WeaponLVL.isActive = true;
    }

    public void Weapon6()
    {
        Weapons[5].SetActive(false);
        isBooster = true;
        SetWeapon = 6;
        WeaponLVL.isActive = true;

    }

    public void Weapon7()
    {
        Weapons[6].SetActive(false);
        isBooster = true;
        SetWeapon = 7;
        WeaponLVL.isActive = true;
    }

    public void Weapon8()
    {
        Weapons[7].SetActive(false);
        isBooster = true;
        SetWeapon = 8;
        WeaponLVL.isActive = true;
    }

    public void Weapon9()
    {
        Weapons[8].SetActive(false);
        isBooster = true;
        SetWeapon = 9;
        WeaponLVL.isActive = true;
    }

    public void Weapon10()
    {
        Weapons[9].SetActive(false);
        isBooster = true;
        SetWeapon = 10;
        WeaponLVL.isActive = true;
    }

    public void Weapon11()
    {
        Weapons[10].SetActive(false);
        isBooster = true;
        SetWeapon = 11;
        WeaponLVL.isActive = true;
    }


}
