/*
 * Controls a two-player round. Start resets every mode's static start and fight flags and shows
 * the start panel. Closing the panel sets isStart, which lets the countdown run, and once
 * CountDownInv sets isTime the elapsed seconds are shown. FixedUpdate shows the win panel in slow
 * motion when either player's health reaches zero. Pause and Continue change timeScale, while
 * Restart and BackToMenu restore it, show an interstitial ad and load a scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
public class InvUIMenu : MonoBehaviour {
    public static bool isStart = false;
    public static bool isTime;
    public GameObject ImgTimer;
    public GameObject PausePanel;
    public GameObject PanelToStart;
    public GameObject PanelWin;
    public Text TimeText;
    public Text P1P2;
    public float timer;
    public int myLvl;
    
	// Use this for initialization
	void Start () {
        // timeScale is restored because a paused or slowed round leaves it changed across scene
        // loads.
        Time.timeScale = 1;
        isStart = false;
        isTime = false;
        UIPlayMode.isStart = false;
        InvModeUIMenu.isStart = false;
        MPModeUI.isStart = false;
        BonusMenu.isStart = false;
        ImgTimer.SetActive(false);
        PanelToStart.SetActive(true);
        CountDounBonus.Fight = false;
        CountDown.Fight = false;
        CountDownInv.Fight = false;
        CountDownInvMode.Fight = false;
        // All of these are statics shared across scenes, so a flag left true from another mode
        // would otherwise start that mode's logic here.
        MPCountDown.Fight = false;
    }
	
	// Update is called once per frame
	void Update () {
        if(isTime)
        {
            timer += 1.0f * Time.deltaTime;
            // Shows whole seconds cut down, not rounded; 12.8 shows as 12.
            TimeText.text = ((int)timer).ToString();
        }
         
    }
    void FixedUpdate()
    {
        if(isStart)
        {
            // These checks run every physics step while a player is down, so the panel and slow
            // motion stay set until the scene changes.
            if (P1.Health <= 0)
            {
                Time.timeScale = 0.4f;
                PanelWin.SetActive(true);
                P1P2.text = "P2";
            }
            // If both players reach zero in the same step, this later check wins and P1 is shown.
            if (P2.Health <= 0)
            {
                Time.timeScale = 0.4f;
                PanelWin.SetActive(true);
                P1P2.text = "P1";
            }
        }
    }

    public void BackToMenu()
    {
        Time.timeScale = 1;
        Appodeal.show(Appodeal.INTERSTITIAL);
        SceneManager.LoadScene(3);
    }
    public void Pause()
    {
        PausePanel.SetActive(true);
        Time.timeScale = 0;
    }
    public void Continue()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
    }

    public void Restart()
    {
        PanelWin.SetActive(false);
        Time.timeScale = 1;
        Appodeal.show(Appodeal.INTERSTITIAL);
        Application.LoadLevel(myLvl);
    }
    public void CloseToStart()
    {
        PanelToStart.SetActive(false);
        isStart = true;
        ImgTimer.SetActive(true);
    }
}
