/*
 * Fires at a fixed interval once the fight starts. Each time the timer passes timeMax, it spawns a
 * bullet at Spawn, shows the muzzle animation and signals GunSound with its id.
 */
using UnityEngine;

public class Gun : MonoBehaviour {
    public Transform bullet;
    public Transform Spawn;
    public GameObject anim;
    public int myId;
    public float time;
    public float timeMax;
	// Use this for initialization
	void Start () {
        anim.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        if(CountDown.Fight)
        {
            time += 1.0f * Time.deltaTime;
            if (time > timeMax)
            {
                anim.SetActive(true);
                Instantiate(bullet, Spawn.position, Spawn.transform.rotation);
                GunSound.myId = myId;
                GunSound.isShoot = true;
                // The reset starts the next interval from zero, so any time left over in that
                // frame is dropped.
                time = 0.0f;
            }
            else
            {
                // The animation object stays visible only on the frame that fires.
                anim.SetActive(false);
            }
        }
	}
}
