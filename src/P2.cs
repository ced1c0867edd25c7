/*
 * Controls the second fighter. Start collects ten body parts by child name, hides the shield and
 * tints the parts from saved choices. FixedUpdate breaks the ragdoll's hinges once Health reaches
 * zero. Update moves the head: outside Multiplayer it follows input, in Multiplayer it follows
 * input when Spawner.PlayerCount is 1, and otherwise it chases P1Head on its own.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class P2 : MonoBehaviour {

	/// <summary>
	/// Static, so every P2 component shares one value; P2Health draws it as a fill, so 40 gives
	/// 0.4.
	/// </summary>
	public static int Health;
	public int iHealth;
	public Transform _head;
	public Transform Opplayer;
	public Transform[] Parts2;
	public float Speed;
	public bool isKick;
	public bool isDead;
	Transform shield;
	float kickTimer;

	void Start () {
		isDead = false;
		// Overrides inspector values on every spawn: speed 20, health 100.
		Speed = 20;
		iHealth = 100;
		Health = iHealth;
		// Needs Spawner to have renamed the child Head to P2Head; Start runs after Instantiate
		// returns, so the rename is already done.
		_head = transform.Find ("P2Head").transform;

		Parts2 [0] = _head;
		Parts2 [1] = transform.Find ("Hend_d_l").transform;
		Parts2 [2] = transform.Find ("Hend_u_l").transform;
		Parts2 [3] = transform.Find ("Hend_d_r").transform;
		Parts2 [4] = transform.Find ("Hend_u_r").transform;
		Parts2 [5] = transform.Find ("Leg_d_l").transform;
		Parts2 [6] = transform.Find ("Leg_u_l").transform;
		Parts2 [7] = transform.Find ("Leg_d_r").transform;
		Parts2 [8] = transform.Find ("Leg_u_r").transform;
		Parts2 [9] = transform.Find ("body_down").transform;
		// Parts2 needs at least ten slots; the shield is looked up under index 9, body_down.
		shield = Parts2[9].Find ("Shield").transform;
		shield.gameObject.SetActive (false);

		// Searches only this object's own children and gives null if none matches; the chase code
		// then finds P1Head by global name.
		Opplayer = transform.Find ("P1Head");

		// Tints only for the default skin 0. Outside Multiplayer the P2 pref decides. In
		// Multiplayer the player's Skin decides when PlayerCount is 1; otherwise it is the random
		// OPCount that Spawner saved.
		if (Application.loadedLevelName != "Multiplayer") {
			if (PlayerPrefs.GetInt ("P2") == 0) {
				for (int i = 0; i < Parts2.Length; i++) {
					Parts2 [i].GetComponent<SpriteRenderer> ().color = new Color (255, 0, 0);
				}
			}
		} else {
			if (Spawner.PlayerCount == 1) {
				if (PlayerPrefs.GetInt ("Skin") == 0) {
					for (int i = 0; i < Parts2.Length; i++) {
						Parts2 [i].GetComponent<SpriteRenderer> ().color = new Color (0, 255, 0);
					}
				}
			} else {
				if (PlayerPrefs.GetInt ("OPCount") == 0) {
					for (int i = 0; i < Parts2.Length; i++) {
						Parts2 [i].GetComponent<SpriteRenderer> ().color = new Color (255, 0, 0);
					}
				}
			}
		}
	}

	void FixedUpdate(){
		iHealth = Health;
		// isDead makes the hinges break only once, after which MPModeUI.Win is set.
		if (Health <= 0 && !isDead) {
			for (int i = 0; i < Parts2.Length; i++) {
				Parts2 [i].GetComponent<HingeJoint2D> ().enabled = false;
				MPModeUI.Win = true;
				isDead = true;
			}
		}
	}
		
	void Update () {
		if (Health > 0) {
			if (Application.loadedLevelName == "Multiplayer") {
				if (Spawner.PlayerCount == 1) {
					_head.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Input.GetAxis ("Horizontal") * Speed, Input.GetAxis ("Vertical") * Speed));
					_head.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (CrossPlatformInputManager.GetAxis ("Horizontal") * Speed, CrossPlatformInputManager.GetAxis ("Vertical") * Speed));
				} else {
					if (MPCountDown.Fight && Health > 0 && P1.Health > 0) {

						if (Opplayer == null) {
							Opplayer = GameObject.Find ("P1Head").transform;
						}

						// Casts from 1.2 to 10 units along the head's up direction; a hit named
						// Ships switches to the sidestep branch.
						RaycastHit2D hit = Physics2D.Linecast (_head.transform.position + _head.transform.up * 1.2f, _head.transform.position + _head.transform.up * 10f);
						Debug.DrawLine (_head.transform.position + _head.transform.up * 1.2f, _head.transform.position + _head.transform.up * 10f);
						if (hit.collider == null || hit.collider.name != "Ships") {
							Vector3 dir = Opplayer.position - _head.transform.position;
							var dist = dir.magnitude;
							Vector3 dirNormal = dir / dist;
							dirNormal.Normalize ();

							// Chase with a 2-unit kick range: at distance 1.5 the pushing stops,
							// and the kick timer clears the flag after 1 second.
							if (!isKick) {
								_head.GetComponent<Rigidbody2D> ().AddForce (dirNormal * 20);
							} else {
								kickTimer += 1 * Time.deltaTime;
								if (kickTimer > 1) {
									isKick = false;
									kickTimer = 0;
								}
							}

							if (dist < 2) {
								isKick = true;
							}
						} else {
							// The offset to the opponent; the branches below snap it to a diagonal.
							Vector3 dir = Opplayer.position - _head.transform.position;
							var dist = dir.magnitude;
							Vector3 dirNormal = dir / dist;
							dirNormal.Normalize ();

							// The first matching test picks a diagonal, so (0.6, 0.8) becomes (-1,
							// -1) and (-0.6, -0.8) becomes (-1, 1).
							if (dirNormal.x > 0 && dirNormal.x < 1 && dirNormal.y <= 1) {
								dirNormal = new Vector3 (-1, -1, dirNormal.z);
							} else if (dirNormal.y < 1 && dirNormal.y > 0 && dirNormal.x <= 1) {
								dirNormal = new Vector3 (-1, -1, dirNormal.z);
							} else if (dirNormal.y > -1 && dirNormal.y < 0 && dirNormal.x <= 1) {
								dirNormal = new Vector3 (-1, 1, dirNormal.z);
							} else if (dirNormal.x < 1 && dirNormal.x > 0 && dirNormal.y <= -1) {
								dirNormal = new Vector3 (-1, 1, dirNormal.z);
							} else if (dirNormal.x < 0 && dirNormal.x > -1 && dirNormal.y <= -1) {
								dirNormal = new Vector3 (1, 1, dirNormal.z);
							} else if (dirNormal.y < 0 && dirNormal.y > -1 && dirNormal.x <= -1) {
								dirNormal = new Vector3 (1, 1, dirNormal.z);
							} else if (dirNormal.y < 1 && dirNormal.y > 0 && dirNormal.x <= -1) {
								dirNormal = new Vector3 (1, -1, dirNormal.z);
							} else if (dirNormal.x < 0 && dirNormal.x > -1 && dirNormal.y <= 1) {
								dirNormal = new Vector3 (1, -1, dirNormal.z);
							}
							// Renormalizing keeps the sidestep push the same size, 20, as the
							// chase push.
							dirNormal.Normalize ();
							if (!isKick) {
								_head.GetComponent<Rigidbody2D> ().AddForce (dirNormal * 20);
							}
						}
					}
				}
			} else {
				// Outside Multiplayer, the keyboard axes and the second on-screen stick both add
				// force.
				_head.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Input.GetAxis ("Horizontal") * Speed, Input.GetAxis ("Vertical") * Speed));
				_head.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (CrossPlatformInputManager.GetAxis ("Horizontal2") * Speed, CrossPlatformInputManager.GetAxis ("Vertical2") * Speed));
			}
		}
	}
}
