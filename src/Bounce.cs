/*
 * On every 2D collision, pushes both bodies apart, each along the line from the first contact
 * point to its own position.
 */
using UnityEngine;

public class Bounce : MonoBehaviour {

	public float force;

	void OnCollisionEnter2D(Collision2D coll) { 
		Vector2 contact = coll.contacts[0].point; 
		transform.GetComponent<Rigidbody2D>().AddForce((transform.GetComponent<Rigidbody2D>().position - contact).normalized * force); 
		coll.transform.GetComponent<Rigidbody2D>().AddForce((coll.transform.GetComponent<Rigidbody2D>().position - contact).normalized * force); 
	}
}
