/*
 * When contact with an enemy body ends, it removes 7 health if the enemy and the player are both
 * alive.
 */
using UnityEngine;

public class DualS : MonoBehaviour {

    void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.transform.tag == "AIBody" && coll.gameObject.GetComponentInParent<EnemyHealth>().Health > 0 && PlayerHealth.Health > 0) coll.gameObject.GetComponentInParent<EnemyHealth>().Health -= 7;
    }
}
