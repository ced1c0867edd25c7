using UnityEngine;

public class Blood : MonoBehaviour {

	public float i;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Destroys the blood object about 1.3 seconds after it appears.
		i += 1 * Time.deltaTime;
		if (i > 1.3f) {
			Destroy (gameObject);
		}

	}
}
