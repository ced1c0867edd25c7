/*
 * Drives the online match screen. The ready panel sets isStart, which lets MPCountDown run, and
 * MPCountDown in turn sets isTime to start the match clock. Win and nameB are static flags that
 * Update handles once and clears, showing the result or filling the two name labels.
 * Spawner.PlayerCount decides which side the local player is on, and an opponent name is drawn at
 * random from Names. Losing internet at any point sends the game to scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AppodealAds.Unity.Api;

public class MPModeUI : MonoBehaviour
{
    public GameObject PanelReady;
    public GameObject PanelPause;
    public GameObject PanelWin;

    public GameObject ImgTimer;

    public Text TimeText;
    public Text Winer;

	public float  timer;
	public static bool isTime;
    public static bool isStart = false;

    public Text Name1;
    public Text Name2;
    public Text WinM;
    public string[] Names;
    public static bool Win;
    public static bool nameB;
    public int NameCount;

	void Start ()
    {
		isTime = false;
        Win = false;
        nameB = false;
        timer = 0f;
        // The opponent name index falls in 0 to 119, so Names needs at least 120 entries.
        NameCount = Random.Range(0, 120);

        // The fight and start flags of every mode are statics that persist across scene loads, so
        // they are cleared here.
        CountDounBonus.Fight = false;
        CountDown.Fight = false;
        CountDownInv.Fight = false;
        CountDownInvMode.Fight = false;
        MPCountDown.Fight = false;


        WinM.gameObject.SetActive(false);
        InvModeUIMenu.isStart = false;
        InvUIMenu.isStart = false;
        UIPlayMode.isStart = false;
        BonusMenu.isStart = false;

        isStart = false;
        ImgTimer.SetActive(false);
        PanelReady.SetActive(true);
        PanelPause.SetActive(false);
        PanelWin.SetActive(false);
        Time.timeScale = 1f;
    }

    void Update()
    {
        // Win is cleared right after WinLoseF, so the result is shown and any money granted once
        // per raise instead of every frame.
        if(Win)
        {
            WinLoseF();
            Win = false;
        }
        
        if (isTime)
        {
            timer += 1.0f * Time.deltaTime;
            // Seconds are truncated for display, so 7.9 shows as 7.
            TimeText.text = ((int)timer).ToString();
        }

        if(nameB)
        {
            // A PlayerCount of 0 puts the local name in slot 1 and the opponent in slot 2; any
            // other value swaps them.
            if(Spawner.PlayerCount == 0)
            {
                Name1.text = PlayerPrefs.GetString("MyName");
                Name2.text = Names[NameCount];
            }
            else
            {
                Name2.text = PlayerPrefs.GetString("MyName");
                Name1.text = Names[NameCount];
            }

            nameB = false;
        }

        // Reachability is checked every frame, so a lost connection ends the match at once.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Disconnect();
        }
    }

    public void PanelReadyF()
    {
        PanelReady.SetActive(false);
        isStart = true;
        ImgTimer.SetActive(true);
    }

    public void Continue()
    {
        Time.timeScale = 1f;
        PanelPause.SetActive(false);
    }

    public void Disconnect()
    {
        Time.timeScale = 1f;
        Appodeal.show(Appodeal.INTERSTITIAL);
        SceneManager.LoadScene(1);
    }

    public void PauseBTN()
    {
        PanelPause.SetActive(true);
        Time.timeScale = 0f;
    }

    public void WinLoseF()
    {
        PanelWin.SetActive(true);

        // The local player is P1 when PlayerCount is 0, so P2 dropping to zero health is a win
        // worth 1000 money, shown with WinM. In the other branch the roles are reversed.
        if (Spawner.PlayerCount == 0)
        {

            if (P1.Health <= 0)
            {
                Winer.text = Names[NameCount];
                WinM.gameObject.SetActive(false);
            }
            if (P2.Health <= 0)
            {
                Winer.text = PlayerPrefs.GetString("MyName");
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+1000);
                WinM.gameObject.SetActive(true);
            }

        }
        else
        {

            if (P1.Health <= 0)
            {
                Winer.text = PlayerPrefs.GetString("MyName");
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1000);
                WinM.gameObject.SetActive(true);
            }
            if (P2.Health <= 0)
            {
                Winer.text = Names[NameCount];
                WinM.gameObject.SetActive(false);
            }

        }
    }

}
