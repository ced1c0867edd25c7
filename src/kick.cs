using UnityEngine;

/// <summary>
/// The hit effect: plays the hit sound when "SFX" is 0, spawns Blood when "PRT" is 0, and spawns the
/// floating hit text.
/// </summary>
public class kick : MonoBehaviour {
    public static bool isKick;
    public AudioSource aud;
    public GameObject Blood;
    public GameObject KickText;

	void Start () {
        aud = GetComponent<AudioSource>();
	}

	void Update () {
        if (isKick)
        {
            if (PlayerPrefs.GetInt("SFX") == 0)
            {
                aud.Play();
            }
            if (PlayerPrefs.GetInt("PRT") == 0)
            {
                Instantiate(Blood, transform.position, Quaternion.identity);
            }
            Instantiate(KickText, transform.position, Quaternion.identity);
            isKick = false;
        }
	}
}
