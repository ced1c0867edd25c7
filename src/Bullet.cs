/*
 * A launched projectile that damages the enemy it stops touching, by weapon id, and then removes
 * itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
    public float speed;
    public int myId;
    Rigidbody2D rb;
	// Use this for initialization
	void Start () {
        rb = GetComponent<Rigidbody2D>();
        // Force is applied once, along the spawn's right axis and scaled by speed.
        rb.AddForce(transform.right * speed);
	}
    void OnCollisionExit2D(Collision2D coll)
    {
        // Damage applies only while both enemy and player are alive: ids 1, 2 and 3 take 5, 7 and
        // 10, and other ids take nothing, yet the bullet is destroyed either way.
        if (coll.transform.tag == "AIBody" && coll.gameObject.GetComponentInParent<EnemyHealth>().Health > 0 && PlayerHealth.Health > 0)
        {
            if (myId == 1) coll.gameObject.GetComponentInParent<EnemyHealth>().Health -= 5;
            if (myId == 2) coll.gameObject.GetComponentInParent<EnemyHealth>().Health -= 7;
            if (myId == 3) coll.gameObject.GetComponentInParent<EnemyHealth>().Health -= 10;
        }
        Destroy(gameObject);
    }
}
