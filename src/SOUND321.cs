/*
 * Plays a start sound once, when any mode's start flag turns on and SFX is enabled, and pauses
 * playback while the game is paused.
 */
using UnityEngine;

public class SOUND321 : MonoBehaviour {
    public AudioSource aud;
    public bool isStart;

    // Use this for initialization
    void Start () {
        isStart = false;
        aud = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!isStart && PlayerPrefs.GetInt("SFX")==0)
        {
            if (UIPlayMode.isStart || InvUIMenu.isStart ||InvModeUIMenu.isStart ||
                MPModeUI.isStart || BonusMenu.isStart)
            {
                aud.Play();
               
                isStart = true;
            }
        }
        // Only a timeScale of exactly 0 pauses the sound; the 0.4 slow motion keeps it playing.
        if(Time.timeScale == 0)
        {
            aud.Pause();
        }
        else aud.UnPause();
	}
}
