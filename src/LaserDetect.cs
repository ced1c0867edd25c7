/*
 * Cycles a laser hazard on two timers: 10 seconds off, then 10 seconds on with its sound replayed
 * whenever it ends, then off again.
 */
using UnityEngine;

public class LaserDetect : MonoBehaviour {
    public AudioSource aud;
    public AudioClip a1;
    public GameObject laser;
    public float timer1;
    public float timer2;
    public bool fire;
    // Use this for initialization
    void Start () {
        laser.SetActive(false);
        fire = false;
        aud = GetComponent<AudioSource>();
        aud.clip = a1;
	}
	
	// Update is called once per frame
	void Update () {
		if(!fire)
        {
            timer1+=1.0f* Time.deltaTime;
            if (timer1 >= 10.0f)
            {
                laser.SetActive(true);
                fire = true;
                // Each phase zeroes its own timer when it ends, so the other phase starts fresh
                // and any leftover frame time is dropped.
                timer1 = 0.0f;
            }
        }
        else
        {
            timer2 += 1.0f * Time.deltaTime;
            if (timer2 <= 10.0f)
            {
                if (!aud.isPlaying)
                {
                    aud.Play();
                }
                
            }
            else
            {
                laser.SetActive(false);
                fire = false;
                timer2 = 0.0f;
                // The sound stops together with the laser so it does not run into the off phase.
                if (aud.isPlaying) aud.Stop();
            }
        }
	}
}
