/*
 * Whenever an AIBody-tagged collider stops touching this one while both fighters have health, the
 * enemy loses 17 health.
 */
using UnityEngine;

public class Bulova : MonoBehaviour {

	void OnCollisionExit2D(Collision2D coll) { 
		if (coll.transform.tag == "AIBody" && coll.gameObject.GetComponentInParent<EnemyHealth> ().Health > 0 && PlayerHealth.Health > 0) { 
			coll.gameObject.GetComponentInParent<EnemyHealth> ().Health -= 17;
		} 
	}
}
