/*
 * Pre-fight countdown for the online mode. Once MPModeUI.isStart is set it counts seconds and
 * shows the four joystick images after 3.7 seconds. After 4 seconds it sets Fight and
 * MPModeUI.isTime, then deactivates its own object so the countdown runs only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class MPCountDown : MonoBehaviour
{
	public static bool Fight;
	public float i;
    public GameObject[] Joy;
	void Start ()
    {
		Fight = false;


        // Joy needs at least four entries. The joystick images stay hidden until the countdown
        // nearly ends.
        Joy[0].GetComponent<Image>().enabled = false;
        Joy[1].GetComponent<Image>().enabled = false;
        Joy[3].GetComponent<Image>().enabled = false;
        Joy[2].GetComponent<Image>().enabled = false;
    }
	
	void Update ()
    {
		if (MPModeUI.isStart)
        {
			i +=  1f * Time.deltaTime;

			if (i > 3.7f)
            {

                Joy[0].GetComponent<Image>().enabled = true;
                Joy[1].GetComponent<Image>().enabled = true;
                Joy[3].GetComponent<Image>().enabled = true;
                Joy[2].GetComponent<Image>().enabled = true;
            }

			if (i > 4f)
            {
				Fight = true;
                MPModeUI.isTime = true;

                gameObject.SetActive(false);
			}

		}



	}
}
