/*
 * Runs the bonus level's opening countdown once BonusMenu.isStart is set. The four joystick images
 * are hidden at start and appear after 3.7 seconds. At 4 seconds the fight flag and the bonus
 * timer turn on, and this object deactivates itself, which stops its Update.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CountDounBonus : MonoBehaviour {
	
	public static bool Fight;

	public float i;
	public GameObject[] Joy;
	// Use this for initialization
	void Start () {
		Fight = false;
		Joy [0].GetComponent<Image> ().enabled = false;
		Joy [1].GetComponent<Image> ().enabled = false;
		Joy [3].GetComponent<Image> ().enabled = false;
		Joy [2].GetComponent<Image> ().enabled = false;
	}

	// Update is called once per frame
	void Update () {
		if (BonusMenu.isStart) {
			i += 1 * Time.deltaTime;
			if (i > 3.7f) {
				Joy [0].GetComponent<Image> ().enabled = true;
				Joy [1].GetComponent<Image> ().enabled = true;
				Joy [3].GetComponent<Image> ().enabled = true;
				Joy [2].GetComponent<Image> ().enabled = true;
			}
			if (i > 4) {
				Fight = true;
				BonusMenu.isTime = true;
				gameObject.SetActive (false);
			}
		}
	}
}
