/*
 * Pushes this enemy's head Rigidbody2D toward the Player-tagged object each frame, but only while
 * both sides have health above zero and either countdown's Fight flag is set.
 */
using UnityEngine;

public class AI : MonoBehaviour {

	public Transform _head;

	public Transform player;

	public float speed;

	public bool isKick;
	float kickTimer;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player")?.transform;
	}
	
	// Update is called once per frame
	void Update () { 
		
		if (player == null) {
			// Stays null while no Player-tagged object exists.
			player = GameObject.FindGameObjectWithTag ("Player")?.transform;
		}

		if (GetComponent<EnemyHealth> ().Health > 0 && PlayerHealth.Health > 0 && player != null) {
			if (CountDown.Fight || CountDownInvMode.Fight) {

				Vector3 dir = player.position - _head.transform.position;
				var dist = dir.magnitude;
				Vector3 dirNormal = dir / dist;
				dirNormal.Normalize ();

				if (!isKick) {
					_head.GetComponent<Rigidbody2D> ().AddForce (dirNormal * speed);
				
				} else {
					kickTimer += 1 * Time.deltaTime;
					if (kickTimer > 2) {
						isKick = false;
						kickTimer = 0;
					}
				}

				// Within 3 units the pushing stops. The kick timer clears the flag after 2
				// seconds, but the flag is set again the same frame if the player is still this
				// close.
				if (dist < 3) {
					isKick = true;
				}
			}
		}
	}
	void FixedUpdate(){
		
	}
}
