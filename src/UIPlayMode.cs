/*
 * Runs one level's UI from the intro panels through the fight to the win or lose screens, and acts
 * as the Appodeal rewarded-video listener. Start resets shared static flags, copies panels and
 * level ids into statics so the static WinLose can reach them, and shows a button for each weapon
 * or booster the player owns. CloseToStart2 starts the fight, and WinLose, called from outside,
 * records stars on a win and shows PanelMoney, which leads to PanelWin. Coins are paid when
 * leaving through BackToMenuWin or NextWin, and once more when a rewarded video finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
public class UIPlayMode : MonoBehaviour,IRewardedVideoAdListener
{

    public GameObject StartPanel;
    public GameObject PanelMoney;
    public GameObject X2BTN;
    public GameObject ImgTimer;
    public GameObject PanelInfo;
    public GameObject PausePanel;
    public GameObject PanelWin;
    public GameObject PanelLose;
    public GameObject ok1;
    public GameObject ok2;
    public GameObject ok3;
    /// <summary>
    /// Static copies set in Start; they point at this scene's panels only after Start has run, and
    /// WinLose depends on them.
    /// </summary>
    public static GameObject PanelWinS = null;
    public static GameObject PanelLoseS;
      public static GameObject PanelMoneyS;
    public GameObject[] Boosters;
    public GameObject[] Weapons;
    public static bool isStart;
    public static bool isWin;
    /// <summary>
    /// Turns true once any booster or weapon button is used, and then denies the no-booster star.
    /// </summary>
    public static bool isBooster;
    public  int myLvl;
    public  int mySet;
  public  int myLevel;
  public static int mySetS;
  public static int myLevelS;
  /// <summary>
  /// Holds the chosen weapon as 1 to 11, one more than its index in Weapons.
  /// </summary>
  public static int SetWeapon;
  public string nextLVL;
  public Text TimeText;
  public Text TextMoneyWin;
  /// <summary>
  /// timer counts scaled seconds while isTime is true; j counts scaled seconds between checks for a
  /// loaded rewarded video.
  /// </summary>
  public float timer;
  public float j;
  public static bool isTime;
  /// <summary>
  /// Makes WinLose record a result only once per scene load; Start clears it.
  /// </summary>
  public static bool firstAIdead;
    public static int SetMoneyWinS;
	public int SetMoneyWin;
    // Use this for initialization
     void Start()
    {
        // Routes rewarded-video callbacks to this instance, which is how onRewardedVideoFinished
        // pays the reward.
        Appodeal.setRewardedVideoCallbacks(this);
        TextMoneyWin.text = SetMoneyWin.ToString();
        isTime = false;
        firstAIdead = false;
        timer = 0f;
        SetMoneyWinS = SetMoneyWin;
        PanelLoseS = PanelLose;
        PanelMoneyS = PanelMoney;
        PanelWinS = PanelWin;
        myLevelS = myLevel;
        mySetS = mySet;
        // Every button starts hidden, then each one the player owns is turned back on; Weapons
        // needs at least 11 entries and Boosters at least 6, or the fixed indices below throw.
        for(int i = 0; i < Boosters.Length;i++)
        { 
            Boosters[i].SetActive(false);
        }
        for(int i = 0; i < Weapons.Length;i++)
        { 
            Weapons[i].SetActive(false);
        }
		if (PlayerPrefs.GetInt("stick")>0)
        {
           Weapons[0].SetActive(true);
        }
		if (PlayerPrefs.GetInt("knife")>0)
        {
           Weapons[1].SetActive(true);
        }
		if (PlayerPrefs.GetInt("hammer")>0)
        {
           Weapons[2].SetActive(true);
        }
		if (PlayerPrefs.GetInt("duals")>0)
        {
           Weapons[3].SetActive(true);
        }
		if (PlayerPrefs.GetInt("gun")>0)
        {
           Weapons[4].SetActive(true);
        }
		if (PlayerPrefs.GetInt("lasers")>0)
        {
           Weapons[5].SetActive(true);
        }
		if (PlayerPrefs.GetInt("gunL1")>0)
        {
           Weapons[6].SetActive(true);
        }
		if (PlayerPrefs.GetInt("gunL2")>0)
        {
           Weapons[7].SetActive(true);
        }
		if (PlayerPrefs.GetInt("Ssword")>0)
        {
           Weapons[8].SetActive(true);
        }
		if (PlayerPrefs.GetInt("kastet")>0)
        {
           Weapons[9].SetActive(true);
        }
		if (PlayerPrefs.GetInt("bulova")>0)
        {
           Weapons[10].SetActive(true);
        }

        if (PlayerPrefs.GetInt("shield")>0)
        {
           Boosters[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("force")>0)
        {
           Boosters[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("speed")>0)
        {
           Boosters[2].SetActive(true);
        }
        if (PlayerPrefs.GetInt("health")>0)
        {
           Boosters[3].SetActive(true);
        }
        if (PlayerPrefs.GetInt("dead")>0)
        {
           Boosters[4].SetActive(true);
           Debug.Log(PlayerPrefs.GetInt("dead"));
        }
        // Unlike the other items, invulnerability shows for any nonzero count, negative ones
        // included.
        if (PlayerPrefs.GetInt("invulnerability")!=0)
        {
           Boosters[5].SetActive(true);
        }
        isBooster = false;
        isStart = false;
        // Static fields keep their values across scene loads, so flags left by other modes or an
        // earlier level are cleared here.
        InvModeUIMenu.isStart = false;
        InvUIMenu.isStart = false;
        MPModeUI.isStart = false;
        BonusMenu.isStart = false;
        CountDounBonus.Fight = false;
        CountDown.Fight = false;
        CountDownInv.Fight = false;
        CountDownInvMode.Fight = false;
        MPCountDown.Fight = false;
        isWin = false;
        // A previous level can end with timeScale at 0.1, or at 0 when paused, and that value
        // outlasts the scene load.
        Time.timeScale = 1;
        ok1.SetActive(false);
        ok2.SetActive(false);
        ok3.SetActive(false);
        ImgTimer.SetActive(false);
        PanelInfo.SetActive(false);
        PausePanel.SetActive(false);
        PanelWin.SetActive(false);
        PanelLose.SetActive(false);
        PanelMoney.SetActive(false);
        X2BTN.SetActive(false);
        // DShow stays 0 until DontShow stores 1; from then on the intro StartPanel is skipped and
        // PanelInfo opens directly.
        if (PlayerPrefs.GetInt("DShow")==0)
        {
            StartPanel.SetActive(true);

        }
        else
        {
            PanelInfo.SetActive(true);
        }

        // The doubling button appears only when a rewarded video is ready; Update checks again
        // every five seconds.
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
			{
                 X2BTN.SetActive(true);
			}
    }

      /// <summary>
      /// Needs Start to have run in the current scene, since it works only through the static
      /// copies.
      /// </summary>
      public  static void WinLose()
      {
        // The lose check sits outside the firstAIdead guard, so each call with health at or below
        // zero and no win shows the lose panel and slows time to a tenth.
        if (PlayerHealth.Health<=0 && isWin ==false)
        {
           Time.timeScale = 0.10f; 
           PanelLoseS.SetActive(true);
        }
        if (firstAIdead == false)
        {
            if (isWin)
            {
                Debug.Log("1");
                Time.timeScale = 0.10f; 
                PanelMoneyS.SetActive(true);
                // Stars are stored under the set and level numbers joined as text, e.g. set 2 and
                // level 5 give the key "25"; the earlier best is read before this win overwrites
                // it.
                int best = PlayerPrefs.GetInt(mySetS.ToString()+myLevelS.ToString());
                PlayerPrefs.SetInt(mySetS.ToString()+myLevelS.ToString(),1);
                PlayerPrefs.SetInt(myLevelS.ToString(),1);
                // A win earns 1 star, 2 with no booster or with health above 25, and 3 with both;
                // e.g. a booster used and health 40 gives 1, then 2.
                if (isBooster == false)
                {
                    PlayerPrefs.SetInt(myLevelS.ToString(),1);
                    PlayerPrefs.SetInt(mySetS.ToString()+myLevelS.ToString(),2);
                }
                if (PlayerHealth.Health >25)
                {
                    PlayerPrefs.SetInt(myLevelS.ToString(),1);
                    PlayerPrefs.SetInt(mySetS.ToString()+myLevelS.ToString(),2);
                }


                if (isBooster == false && PlayerHealth.Health >25)
                {
                  PlayerPrefs.SetInt(mySetS.ToString()+myLevelS.ToString(),3);
                }
                // A replay keeps the most stars won before.
                if (best > PlayerPrefs.GetInt(mySetS.ToString()+myLevelS.ToString()))
                {
                  PlayerPrefs.SetInt(mySetS.ToString()+myLevelS.ToString(),best);
                }

            }
            // The first call closes this block whether or not it was a win; a later call in the
            // same scene records no stars.
            firstAIdead = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // The three check marks follow the same rules as the stars WinLose stores.
        if (isWin)
        {
            ok1.SetActive(true);
            if (isBooster == false)
            {
             ok2.SetActive(true); 
            }
            if (PlayerHealth.Health >25)
            {
             ok3.SetActive(true); 
            }
         
        }
		  if (isTime)
        {
             // Time.deltaTime is scaled by timeScale, so timer and j stop while paused and run at
             // a tenth of real speed after the level ends; the five-second check then takes fifty
             // real seconds.
             timer += 1 * Time.deltaTime;
             TimeText.text = ((int)timer).ToString();
        }
        j += 1 * Time.deltaTime;
        if (j>=5)
        {
               if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
			    {
                     X2BTN.SetActive(true);
			    }
                j = 0;
            }
    }

  public void BackToMenu()
      {
        // Restores normal time before the load, since timeScale outlasts the scene change.
        Time.timeScale = 1;
        SceneManager.LoadScene(4);
      }
    public void OpenMoneyWin()
    {
        PanelMoney.SetActive(true);
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
			{
                 X2BTN.SetActive(true);
			}
    }

    /// <summary>
    /// The doubling comes from two payments. onRewardedVideoFinished adds SetMoneyWin, and leaving the
    /// level adds it again, e.g. 100 + 100 = 200.
    /// </summary>
    public void X2MoneyWin()
    {
     
            // The ad is started and the win panel shown at once, without waiting for the video to
            // end; the extra coins arrive later through onRewardedVideoFinished.
            Appodeal.show(Appodeal.REWARDED_VIDEO);
            PanelMoney.SetActive(false);
            PanelWinS.SetActive(true);
       
    }

    public void CloseMoney()
    {

        PanelMoney.SetActive(false);
        PanelWinS.SetActive(true);
    }



      public void BackToMenuWin()
       {
             Appodeal.show(Appodeal.INTERSTITIAL);
        // SetMoneyWinS is this level's reward, copied in Start; both win exits add it to the saved
        // Money.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + SetMoneyWinS);
        Time.timeScale = 1;
        SceneManager.LoadScene(4);
       }
    public void NextWin()
     {
            Appodeal.show(Appodeal.INTERSTITIAL);
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + SetMoneyWinS);
        Time.timeScale = 1;
        SceneManager.LoadScene(nextLVL);
     }
 
  public void BackToMenuLose()
      {
             Appodeal.show(Appodeal.INTERSTITIAL);
        Time.timeScale = 1;
        SceneManager.LoadScene(4);
      }
      public void RestartLose()
      {
             Appodeal.show(Appodeal.INTERSTITIAL);
        PanelLose.SetActive(false);
        Time.timeScale = 1;
        // Reloads the scene at build index myLvl, which must be this level's own index for a
        // restart to replay it.
        Application.LoadLevel(myLvl);

      }
      public void Pause()
      {
        PausePanel.SetActive(true);
        // A timeScale of 0 freezes scaled time, including the timer; Continue sets it back to 1.
        Time.timeScale = 0;
      }
      public void Continue()
      {
        Time.timeScale = 1;
        PausePanel.SetActive(false);

      }
      public void Restart()
      {
             Appodeal.show(Appodeal.INTERSTITIAL);
        PausePanel.SetActive(false);
        Time.timeScale = 1;
        Application.LoadLevel(myLvl);

      }
      public void Next()
      {
         
        Time.timeScale = 1;
        SceneManager.LoadScene(nextLVL);

      }

      
      public void DontShow()
      {
          PlayerPrefs.SetInt("DShow",1);
          CloseToStart1();

      }
     public void CloseToStart1()
      {
        Time.timeScale = 1;
        StartPanel.SetActive(false);
        PanelInfo.SetActive(true);

      }
     public void CloseToLVL()
      {
        SceneManager.LoadScene(4);
      }
     public void CloseToStart2()
      {
          // The main camera must carry a WinLose component; GetEnemy runs before isStart turns
          // true.
          Camera.main.GetComponent<WinLose>().GetEnemy();

        PanelInfo.SetActive(false);
        isStart =true;
        ImgTimer.SetActive(true);
      }

      public void Booster1()
      {
       // Each booster button hides itself and sets isBooster, which costs the no-booster star and
       // check mark.
       Boosters[0].SetActive(false);
        isBooster =true;
      }

      public void Booster2()
      {
       Boosters[1].SetActive(false);
        isBooster =true;
      }

      public void Booster3()
      {
       Boosters[2].SetActive(false);
        isBooster =true;
      }

      public void Booster4()
      {
       Boosters[3].SetActive(false);
        isBooster =true;
      }
      public void Booster5()
      {
       Boosters[4].SetActive(false);
        isBooster =true;
      }
      public void Booster6()
      {
       Boosters[5].SetActive(false);
        isBooster =true;
      }


      public void Weapon1()
      {
       // Each weapon button hides itself, selects weapon number index plus one, turns on
       // WeaponLVL.isActive and counts as a booster for the star rules.
       Weapons[0].SetActive(false);
     
        SetWeapon = 1;
          WeaponLVL.isActive = true;
        isBooster =true;
      }
       public void Weapon2()
      {
       Weapons[1].SetActive(false);
       
        SetWeapon = 2;
         WeaponLVL.isActive = true;
        isBooster =true;
      }
        public void Weapon3()
      {
       Weapons[2].SetActive(false);
      
        SetWeapon = 3;
         WeaponLVL.isActive = true;
        isBooster =true;
      }
         public void Weapon4()
      {
       Weapons[3].SetActive(false);
      
        SetWeapon = 4;
         WeaponLVL.isActive = true;
        isBooster =true;
      }
         public void Weapon5()
      {
       Weapons[4].SetActive(false);
      
        SetWeapon = 5;
         WeaponLVL.isActive = true;
        isBooster =true;
      }
         public void Weapon6()
      {
       Weapons[5].SetActive(false);
      
        SetWeapon = 6;
         WeaponLVL.isActive = true;
        isBooster =true;
      }
         public void Weapon7()
      {
       Weapons[6].SetActive(false);
      
        SetWeapon = 7;
         WeaponLVL.isActive = true;
        isBooster =true;
      }
         public void Weapon8()
      {
       Weapons[7].SetActive(false);
      
        SetWeapon = 8;
         WeaponLVL.isActive = true;
        isBooster =true;
      }
         public void Weapon9()
      {
       Weapons[8].SetActive(false);
      
        SetWeapon = 9;
         WeaponLVL.isActive = true;
        isBooster =true;
      }
         public void Weapon10()
      {
       Weapons[9].SetActive(false);
        SetWeapon = 10;
         WeaponLVL.isActive = true;
        isBooster =true;
      }
         public void Weapon11()
      {
       Weapons[10].SetActive(false);
      
        SetWeapon = 11;
         WeaponLVL.isActive = true;
        isBooster =true;
      }

       /// <summary>
       /// Only the finished callback pays; the other callbacks just log or do nothing.
       /// </summary>
       public void onRewardedVideoLoaded() {}
        public void onRewardedVideoFailedToLoad()
        {

            Debug.Log("Rewarded Video failed");
        }
    public void onRewardedVideoShown()
        {

		}
    public void onRewardedVideoClosed() {
           
    }
    public void onRewardedVideoFinished (int amount, string name) {
            Debug.Log("Rewarded Video Reward: " + amount + " " + name);
			        // Pays only once the ad is finished.
			        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + SetMoneyWin);
    }
}
