using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Endless-mode countdown, started by InvModeUIMenu.isStart: shows the joysticks after 3.7 s, starts
/// the fight after 4 s, then disables itself. This mode has no clock.
/// </summary>
public class CountDownInvMode : MonoBehaviour {
    public static bool Fight;
    public float i;
    public GameObject[] Joy;

	void Start () {
        Fight = false;
        for (int j = 0; j < Joy.Length; j++)
        {
            Joy[j].GetComponent<Image>().enabled = false;
        }
    }

	void Update () {
        if (InvModeUIMenu.isStart)
        {
            i += 1.0f * Time.deltaTime;
            if (i > 3.7f)
            {
                for (int j = 0; j < Joy.Length; j++)
                {
                    Joy[j].GetComponent<Image>().enabled = true;
                }
            }
            if (i > 4.0f)
            {
                Fight = true;
                gameObject.SetActive(false);
            }
        }
    }
}
