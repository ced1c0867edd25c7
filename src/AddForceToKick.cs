using UnityEngine;

public class AddForceToKick : MonoBehaviour {

	public float force;

	void OnCollisionEnter2D(Collision2D coll) { 
		if (coll.transform.tag == "AIBody") { 
			Vector2 contact = coll.contacts[0].point; 
			// Pushes both bodies apart from the contact point with force minus 100, or the full
			// force while the force booster is active.
			float f = BoostersLVL.forceActive ? force : force - 100;
			transform.GetComponent<Rigidbody2D>().AddForce((transform.GetComponent<Rigidbody2D>().position - contact).normalized * f);
			coll.transform.GetComponent<Rigidbody2D>().AddForce((coll.transform.GetComponent<Rigidbody2D>().position - contact).normalized * f);

		} 
	}
}
