using UnityEngine;

using UnityEngine.UI;

public class Connecting : MonoBehaviour {

	public float i;
	public string counter;
	public Text text;

	void Update () {
		// Since i grows by 2 per second, each dot stage lasts half a second. After the reset, the
		// three-dot string stays until i passes 1.
		i += 2 * Time.deltaTime;
		if (i > 1 && i < 2) {
			counter = ".        ";
		}
		if (i > 2 && i < 3) {
			counter = "..       ";
		}
		if (i > 3 && i < 4) {
			counter = "...      ";
		} 
		if (i > 4) {
			i = 0;
		}
		text.text = counter;
	}
}
