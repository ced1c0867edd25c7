/*
 * Drives one level-select button. It unlocks when the previous level's key equals 1, and it shows
 * zero to three stars from the key made of the set number followed by the level number. Pressing
 * an unlocked button passes the scene name to SplashStartSceneScreen and sets its start flag.
 */
using UnityEngine;

public class ButtonLavelSel : MonoBehaviour {

	public GameObject LuckBTN;


	public GameObject S1;
	public GameObject S2;
	public GameObject S3;

	public int mySet;
	public int myLevel;
	public string Loadlevel;
	public bool onLoad;

	void Start () {
		RefBTN ();	
	}

	public void LoadMyLevel(){
		if (onLoad) {
			SplashStartSceneScreen.loadScene = Loadlevel;
			SplashStartSceneScreen.startTimer = true;
		}
	}

	public void RefBTN(){
		if (myLevel > 1) {
			// The unlock key is the bare level number, while the stars use set plus level: set 2,
			// level 5 reads "25". A star value of 1 to 3 also hides the lock, but it does not set
			// onLoad.
			if (PlayerPrefs.GetInt ((myLevel - 1).ToString ()) == 1) {
				LuckBTN.SetActive (false);
				onLoad = true;
			} else {
				LuckBTN.SetActive (true);
			}
		} else {
			onLoad = true;
			LuckBTN.SetActive (false);
		}

		if (PlayerPrefs.GetInt (mySet.ToString () + myLevel.ToString ()) == 0) {
			S1.SetActive (false);
			S2.SetActive (false);
			S3.SetActive (false);
		}
		if (PlayerPrefs.GetInt (mySet.ToString () + myLevel.ToString ()) == 1) {
			LuckBTN.SetActive (false);
			S1.SetActive (true);
			S2.SetActive (false);
			S3.SetActive (false);
		}
		if (PlayerPrefs.GetInt (mySet.ToString () + myLevel.ToString ()) == 2) {
			LuckBTN.SetActive (false);
			S1.SetActive (true);
			S2.SetActive (true);
			S3.SetActive (false);
		}
		if (PlayerPrefs.GetInt (mySet.ToString () + myLevel.ToString ()) == 3) {
			LuckBTN.SetActive (false);
			S1.SetActive (true);
			S2.SetActive (true);
			S3.SetActive (true);
		}
	}
}
