/*
 * Drives the P1 ragdoll. Start collects ten body parts, hides the shield and tints the parts by
 * preference and role. Update pushes the head's Rigidbody2D from keyboard and on-screen joystick
 * axes. In the Multiplayer scene, when Spawner.PlayerCount is not 0, Update instead steers the
 * head toward P2's head as a simple bot. FixedUpdate mirrors the shared health, and when health
 * reaches zero it releases every hinge joint so the body falls apart, then sets MPModeUI.Win.
 */
using UnityEngine;

public class P1 : MonoBehaviour {
    /// <summary>
    /// Health is static, so all P1 instances and the health bar share one value; iHealth is a
    /// public copy refreshed each physics step.
    /// </summary>
    public static int Health;
    public int iHealth;
    public Transform _head;
    public Transform Opplayer;
    public Transform[] Parts2;
    private Transform shield;
    public float Speed;
    public bool isKick;
    private float kickTimer;
    public bool isDead;
    
    // Use this for initialization
    void Start () {
        isDead = false;
        Speed = 20.0f;
        iHealth = 100;
        Health = iHealth;
        _head = transform.Find("P1Head");
        // Parts2 must already hold at least ten slots, since indexes 0 to 9 are written. Each
        // named child must exist, because the colour and joint loops use every entry.
        Parts2[0] = _head;
        Parts2[1] = transform.Find("Hend_d_l");
        Parts2[2] = transform.Find("Hend_u_l");
        Parts2[3] = transform.Find("Hend_d_r");
        Parts2[4] = transform.Find("Hend_u_r");
        Parts2[5] = transform.Find("Leg_d_l");
        Parts2[6] = transform.Find("Leg_u_l");
        Parts2[7] = transform.Find("Leg_d_r");
        Parts2[8] = transform.Find("Leg_u_r");
        Parts2[9] = transform.Find("body_down");
        shield = Parts2[9].Find("Shield");
        shield.gameObject.SetActive(false);
        // Only a child named P2Head is found here. In Multiplayer, if this is null, the bot looks
        // the opponent up by name in the scene.
        Opplayer = transform.Find("P2Head");
        if (Application.loadedLevelName != "Multiplayer")
        {
            // A preference of 0 tints every part green; other values keep the sprite colours.
            if (PlayerPrefs.GetInt("P1") == 0)
            {
                for (int i = 0; i < Parts2.Length; i++)
                {
                    Parts2[i].GetComponent<SpriteRenderer>().color = new Color(0, 255, 0);
                }
            }
        }
        else
        {
            // The first spawned player (count 0) follows the Skin preference for green; any later
            // one follows OPCount for red.
            if(Spawner.PlayerCount == 0)
            {
                if (PlayerPrefs.GetInt("Skin") == 0)
                {
                    for (int i = 0; i < Parts2.Length; i++)
                    {
                        Parts2[i].GetComponent<SpriteRenderer>().color = new Color(0, 255, 0);
                    }
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("OPCount") == 0)
                {
                    for (int i = 0; i < Parts2.Length; i++)
                    {
                        Parts2[i].GetComponent<SpriteRenderer>().color = new Color(255, 0, 0);
                    }
                }
            }
            
        }
    }
    void FixedUpdate()
    {
        iHealth = Health;
        // isDead makes the joint release and win flag happen once per death instead of every
        // physics step.
        if(Health <= 0 && !isDead)
        {
            for (int i = 0; i < Parts2.Length; i++)
            {
                // Disabling each HingeJoint2D detaches the limbs so the ragdoll collapses.
                Parts2[i].GetComponent<HingeJoint2D>().enabled = false;
                MPModeUI.Win = true;
                isDead = true;
            }
        }
    }
    void Update() {
        if (Health > 0)
        {
            if (Application.loadedLevelName == "Multiplayer")
            {
                
                if (Spawner.PlayerCount == 0)
                {
                    // Both the physical axes and the CrossPlatformInput virtual axes add force, so
                    // keyboard and on-screen stick add together.
                    _head.GetComponent<Rigidbody2D>().AddForce(new Vector2(Input.GetAxis("Horizontal") * Speed, Input.GetAxis("Vertical") * Speed));
                    _head.GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") * Speed, UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") * Speed));
                }
                else
                {
                    // The bot moves only during the fight and while both fighters are alive.
                    if (MPCountDown.Fight && Health > 0 && P2.Health>0)
                    {
                        if (Opplayer == null)
                        {
                            Opplayer = GameObject.Find("P2Head").transform;
                        }
                        // Checks a segment from 1.2 to 10 units ahead along the head's up axis. If
                        // it hits an object named Ships the bot takes a detour; otherwise it
                        // chases.
                        RaycastHit2D hit = Physics2D.Linecast(_head.transform.position + _head.transform.up * 1.2f, _head.transform.position + _head.transform.up * 10f);
                        Debug.DrawLine(_head.transform.position + _head.transform.up * 1.2f, _head.transform.position + _head.transform.up * 10f);
                        if (hit.collider == null || hit.collider.name != "Ships")
                        {
                            Vector3 offset = (Opplayer.position - _head.transform.position);

                            var distance = offset.magnitude;
                            // Unit vector toward the opponent; for example, an offset of (3,4)
                            // gives distance 5 and direction (0.6,0.8).
                            var direction = offset / distance;
                            direction.Normalize();
                            // While isKick is set the chase force pauses, and kickTimer counts one
                            // second before clearing it.
                            if (!isKick)
                            {
                                _head.GetComponent<Rigidbody2D>().AddForce(direction * 20);
                            }
                            else
                            {
                                kickTimer += 1.0f * Time.deltaTime;
                                if (kickTimer > 1.0f)
                                {
                                    isKick = false;
                                    kickTimer = 0.0f;
                                }
                            }

                            // Coming within 2 units starts that one-second pause.
                            if (distance < 2.0f)
                            {
                                isKick = true;
                            }
                        }
                        else
                        {
                            Vector3 offset = (Opplayer.position - _head.transform.position);

                            var distance = offset.magnitude;
                            var direction = offset / distance;
                            direction.Normalize();
                            // The branches turn the direction into a diagonal. For example,
                            // (0.6,0.8) matches the first branch and becomes (-1,-1), which
                            // normalizes to about (-0.71,-0.71). A direction matching no branch is
                            // kept as it is.
                            if (direction.x > 0 && direction.x < 1 && direction.y <= 1) direction = new Vector3(-1, -1, direction.z);
                            else if (direction.y < 1 && direction.y > 0 && direction.x <= 1) direction = new Vector3(-1, -1, direction.z);
                            else if (direction.y > -1 && direction.y < 0 && direction.x <= 1) direction = new Vector3(-1, 1, direction.z);
                            else if (direction.x < 1 && direction.x > 0 && direction.y <= -1) direction = new Vector3(-1, 1, direction.z);
                            else if (direction.x < 0 && direction.x > -1 && direction.y <= -1) direction = new Vector3(1, 1, direction.z);
                            else if (direction.y < 0 && direction.y > -1 && direction.x <= -1) direction = new Vector3(1, 1, direction.z);
                            else if (direction.y < 1 && direction.y > 0 && direction.x <= -1) direction = new Vector3(1, -1, direction.z);
                            else if (direction.x < 0 && direction.x > -1 && direction.y <= 1) direction = new Vector3(1, -1, direction.z);

                            direction.Normalize();
                            // In this detour branch isKick is neither set nor counted down, so a
                            // pause started while chasing blocks the detour until the chase path
                            // clears it.
                            if (!isKick)
                            {
                                _head.GetComponent<Rigidbody2D>().AddForce(direction * 20);
                            }
                        }
                    }
                }
            }
            
            else
            {
                // Outside Multiplayer the head is always player-controlled, with the same two
                // input sources.
                _head.GetComponent<Rigidbody2D>().AddForce(new Vector2(Input.GetAxis("Horizontal") * Speed, Input.GetAxis("Vertical") * Speed));
                _head.GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") * Speed, UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") * Speed));
            }
            
        }
	}
}
