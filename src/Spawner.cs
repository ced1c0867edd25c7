/*
 * Spawns both fighters from Skins at the two spawn points, then names them P1 and P2 and their
 * heads P1Head and P2Head. It leaves only the matching P1 or P2 controller enabled on each. It
 * also picks a random side and a random opponent skin, saving the skin as OPCount for P2's
 * tinting.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

	public Transform[] Skins;
	public Transform P1S;
	public Transform P2S;
	public Transform p1;
	public Transform p2;
	public static int PlayerCount;
	public int OPCount;

	void Start () {
		// Int Range excludes its upper bound, so PlayerCount is 0 or 1 and OPCount is 0 to 15.
		PlayerCount = Random.Range (0, 2);
		MPModeUI.nameB = true;
		OPCount = Random.Range (0, 16);
		PlayerPrefs.SetInt ("OPCount", OPCount);

		if (Application.loadedLevelName != "Multiplayer") {
			p1 = Instantiate (Skins [PlayerPrefs.GetInt ("P1")], P1S.position, Quaternion.identity);
			p2 = Instantiate (Skins [PlayerPrefs.GetInt ("P2")], P2S.position, Quaternion.identity);
		} else {
			// PlayerCount 0 puts the player's skin at P1; with 1 it goes to P2, which then follows
			// input.
			if (PlayerCount == 0) {
				p1 = Instantiate (Skins [PlayerPrefs.GetInt ("Skin")], P1S.position, Quaternion.identity);
				p2 = Instantiate (Skins [OPCount], P2S.position, Quaternion.identity);
			} else {
				p2 = Instantiate (Skins [PlayerPrefs.GetInt ("Skin")], P2S.position, Quaternion.identity);
				p1 = Instantiate (Skins [OPCount], P1S.position, Quaternion.identity);
			}
		}
		p1.name = "P1";
		p2.name = "P2";
		p1.Find ("Head").name = "P1Head";
		p2.Find ("Head").name = "P2Head";

		p1.gameObject.GetComponent<move> ().enabled = false;
		p1.gameObject.GetComponent<PlayerHealth> ().enabled = false;
		p1.gameObject.GetComponent<P1> ().enabled = true;
		p1.gameObject.GetComponent<P2> ().enabled = false;

		p2.gameObject.GetComponent<move> ().enabled = false;
		p2.gameObject.GetComponent<PlayerHealth> ().enabled = false;
		p2.gameObject.GetComponent<P2> ().enabled = true;
		p2.gameObject.GetComponent<P1> ().enabled = false;
	}
}
