/*
 * Runs the pre-fight countdown after the start panel closes. It hides the four joystick images,
 * shows them again just before the end, then marks the fight as started and starts the round
 * timer.
 */
using UnityEngine;

public class CountDownInv : MonoBehaviour {
    public static bool Fight;
    public float i;
    

    public GameObject[] Joy;
	// Use this for initialization
	void Start () {
        // The static flag is cleared here because statics keep their value across scene loads.
        Fight = false;
        Joy[0].GetComponent<UnityEngine.UI.Image>().enabled = false;
        Joy[1].GetComponent<UnityEngine.UI.Image>().enabled = false;
        Joy[3].GetComponent<UnityEngine.UI.Image>().enabled = false;
        Joy[2].GetComponent<UnityEngine.UI.Image>().enabled = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (InvUIMenu.isStart)
        {
            i += 1.0f * Time.deltaTime;
            // Seconds are counted from when InvUIMenu.isStart turns true. At 3.7 s the controls
            // appear; past 4.0 s Fight and the timer start, and the object deactivates, which ends
            // these Updates.
            if(i>3.7f)
            {
                Joy[0].GetComponent<UnityEngine.UI.Image>().enabled = true;
                Joy[1].GetComponent<UnityEngine.UI.Image>().enabled = true;
                Joy[3].GetComponent<UnityEngine.UI.Image>().enabled = true;
                Joy[2].GetComponent<UnityEngine.UI.Image>().enabled = true;
            }
            if (i > 4.0f)
            {

                Fight = true;
                InvUIMenu.isTime = true;
                gameObject.SetActive(false);
            }
        }
    }

}
