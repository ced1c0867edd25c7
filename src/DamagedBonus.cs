/*
 * During the bonus fight, until its time ends, each hit on the player's body or head knocks both
 * bodies apart, sets kick.isKick and adds 3 coins to BonusMenu.CoinWin.
 */
using UnityEngine;

public class DamagedBonus : MonoBehaviour {

	public float force;

	void OnCollisionEnter2D(Collision2D coll) { 
		if (CountDounBonus.Fight && !BonusMenu.isTimeEnd) {
			if (coll.transform.tag == "PlayerBody" || coll.transform.tag == "Player") { 
				kick.isKick = true;
				Vector2 contact = coll.contacts [0].point; 
				transform.GetComponent<Rigidbody2D> ().AddForce ((transform.GetComponent<Rigidbody2D> ().position - contact).normalized * force);
				coll.transform.GetComponent<Rigidbody2D> ().AddForce ((coll.transform.GetComponent<Rigidbody2D> ().position - contact).normalized * force);

				BonusMenu.CoinWin += 3;
			} 
		}
	}
}
