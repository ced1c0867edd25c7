/*
 * Hides every border object, then turns on one chosen at random; the int Range excludes b.Length.
 */
using UnityEngine;

public class Borders : MonoBehaviour {

	public GameObject[] b;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < b.Length; i++) {
			b [i].SetActive (false);
		}
		b [Random.Range (0, b.Length)].SetActive (true);
	}
}
