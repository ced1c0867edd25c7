/*
 * When a body tagged AIBody stops touching this object, 13 health is taken from the EnemyHealth on
 * that body or its parent, but only while both that enemy and the player have health above zero.
 */
using UnityEngine;

public class Kastet : MonoBehaviour
{
    void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.transform.tag == "AIBody")
        {
            if (coll.gameObject.GetComponentInParent<EnemyHealth>().Health > 0 && PlayerHealth.Health > 0)
            {
                coll.gameObject.GetComponentInParent<EnemyHealth>().Health-=13;
            }

        }





    }

}
