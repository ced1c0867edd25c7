using UnityEngine;

using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the timed bonus round: counts down, shows coins won, and offers a rewarded ad to double
/// them.
/// </summary>
public class BonusMenu : MonoBehaviour, IRewardedVideoAdListener {

	public GameObject StartPanel;

	public GameObject PanelMoney;
	public GameObject X2BTN;

	public GameObject ImgTimer;


	public GameObject PanelInfo;

	public GameObject PausePanel;

	public GameObject PanelWin;

	public static bool isStart = false;
	public static bool isTimeEnd;

	public int myLvl;
	public int mySet;
	public int myLevel;
	public string nextLVL;

	public Text TimeText;
	public Text TextMoneyWin;

	public float timer;
	public float MaxTime;
	public float j;
	public static bool isTime;

	public static int CoinWin;

	public bool End;

	void Start () {
		// Registers this object so the ad callbacks below reach it.
		Appodeal.setRewardedVideoCallbacks(this);

		End = false;

		isTime = false;
		isTimeEnd = false;
		CoinWin = 0;

		// Static flags from other modes survive scene loads, so they are cleared here.
		InvModeUIMenu.isStart = false;
		InvUIMenu.isStart = false;
		MPModeUI.isStart = false;
		UIPlayMode.isStart = false;
		isStart = false;

		CountDounBonus.Fight = false;
		CountDown.Fight = false;
		CountDownInv.Fight = false;
		CountDownInvMode.Fight = false;
		MPCountDown.Fight = false;

		Time.timeScale = 1;

		ImgTimer.SetActive (false);

		PanelInfo.SetActive (false);

		PausePanel.SetActive (false);

		PanelMoney.SetActive (false);

		PanelWin.SetActive (false);

		X2BTN.SetActive (false);


		// DShow 1 means the player chose not to see the start panel again.
		if (PlayerPrefs.GetInt ("DShow") == 0) {
			StartPanel.SetActive (true);
		} else {
			PanelInfo.SetActive (true);
		}

		if (Appodeal.isLoaded (Appodeal.REWARDED_VIDEO)) {
			X2BTN.SetActive (true);
		}
	}

	void Update () {
		if (isTime && !isTimeEnd) {
			timer -= 1 * Time.deltaTime;
			TimeText.text = ((int)timer).ToString ();
			// The round ends once timer falls to MaxTime; e.g. 30 to 0 gives a 30-second round.
			if (timer <= MaxTime) {
				isTimeEnd = true;
			}
		}

		// Every five seconds, checks again whether a rewarded ad has become available.
		j += 1 * Time.deltaTime;
		if (j >= 5) {
			if (Appodeal.isLoaded (Appodeal.REWARDED_VIDEO)) {
				X2BTN.SetActive (true);
			}
			j = 0;
		}

		// End makes the coin panel open only once per round.
		if (!End && isTimeEnd) {
			OpenMoneyWin ();
			End = true;
		}
	}

	public void BackToMenu(){
		Time.timeScale = 1;
		Appodeal.show (Appodeal.INTERSTITIAL);
		SceneManager.LoadScene (4);
	}
		

	public void OpenMoneyWin(){
		TextMoneyWin.text = (CoinWin).ToString ();

		// Gives this level three stars; the key is set and level numbers joined, e.g. set 1 level
		// 2 gives "12".
		PlayerPrefs.SetInt(mySet.ToString () + myLevel.ToString (), 3);

		PanelMoney.SetActive (true);

		if (Appodeal.isLoaded (Appodeal.REWARDED_VIDEO)) {
			X2BTN.SetActive (true);
		}
	}
	public void X2MoneyWin(){
		
		// The extra coins are added in onRewardedVideoFinished, not here.
		Appodeal.show (Appodeal.REWARDED_VIDEO);
				

		PanelMoney.SetActive (false);
		PanelWin.SetActive (true);
	}

	public void NextWin(){
		Appodeal.show (Appodeal.INTERSTITIAL);
		// Adds CoinWin to Money; with the ad watched to the end, it has already been added once, so
		// coins double.
		PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") + CoinWin);
		Time.timeScale = 1;
		SceneManager.LoadScene (nextLVL);
	}

	public void Pause(){
		PausePanel.SetActive (true);
		// timeScale 0 also freezes the round timer and countdowns that use deltaTime.
		Time.timeScale = 0;
	}

	public void Continue(){
		Time.timeScale = 1;
		PausePanel.SetActive (false);
	}

	public void DontShow(){
		PlayerPrefs.SetInt ("DShow", 1);
		CloseToStart1 ();
	}

	public void CloseToStart1(){
		Time.timeScale = 1;
		StartPanel.SetActive (false);
		PanelInfo.SetActive (true);
	}
	public void CloseToStart2(){
		// The enemy is looked up before the round starts so boosters can target it.
		Camera.main.GetComponent<WinLose> ().GetEnemy ();
		PanelInfo.SetActive (false);
		isStart = true;
		ImgTimer.SetActive (true);
	}

		// Raised when the ad is loaded into memory and ready to be shown.
		public void onRewardedVideoLoaded()
		{
		}

		// Raised when the ad fails to load into memory.
		public void onRewardedVideoFailedToLoad()
		{
			Debug.Log("Rewarded Video failed");
		}

		// Raised when the ad is shown.
		public void onRewardedVideoShown()
		{
		}

		// Raised when the ad is closed.
		public void onRewardedVideoClosed()
		{
		}

		// Raised when the user completed the video and should be rewarded.
		public void onRewardedVideoFinished(int amount, string name)
		{
			Debug.Log("Rewarded Video Reward: " + amount + " " + name);
			// Pays only once the ad is finished.
			PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") + CoinWin);
		}
	

}
