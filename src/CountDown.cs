using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level countdown, started by UIPlayMode.isStart: shows the joysticks after 3.7 s, starts the fight
/// and the level clock after 4 s, then disables itself.
/// </summary>
public class CountDown : MonoBehaviour {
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
        if (UIPlayMode.isStart)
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
                UIPlayMode.isTime = true;
                gameObject.SetActive(false);
            }
        }
    }
}
