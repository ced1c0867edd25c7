using UnityEngine;

public class LaserMap : MonoBehaviour {
	/// <summary>
	/// Removes one health per trigger entry, with no check that the target is alive. The
	/// invulnerability booster keeps the player's health.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "AIBody")
        {
             coll.gameObject.GetComponentInParent<EnemyHealth>().Health--;
        }
        if (coll.gameObject.tag == "PlayerBody" && !BoostersLVL.InvulnerabilityActive)
        {
            PlayerHealth.Health--;
        }
    }
}
