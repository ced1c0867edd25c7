/*
 * Shows the stored Money balance in the Text on this object, rereading it each frame so purchases
 * and rewards show at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour {
    Text money;

    void Start ()
    {
        money = GetComponent<Text>();
    }
	
	void Update ()
    {
        money.text = PlayerPrefs.GetInt("Money").ToString();
    }
}
