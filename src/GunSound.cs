/*
 * Plays the shot sound that Gun requests through static fields. When the SFX preference is 0, it
 * picks the clip by id: 1 is the gun, and 2 and 3 are the lasers.
 */
using UnityEngine;

public class GunSound : MonoBehaviour {
    public static bool isShoot;
    public static int myId;
    public AudioSource aud;
    public AudioClip GunAud;
    public AudioClip Laser1Aud;
    public AudioClip Laser2Aud;

    // Use this for initialization
    void Start () {
		aud = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        if (isShoot && PlayerPrefs.GetInt("SFX") == 0)
        {
            if (myId == 1) aud.clip = GunAud;
            if (myId == 2) aud.clip = Laser1Aud;
            if (myId == 3) aud.clip = Laser2Aud;
            
            
            aud.Play();
            // The flag is cleared only here, so a shot made while SFX is off stays pending until
            // SFX turns on.
            isShoot = false;
        }
    }
}
