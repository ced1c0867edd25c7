using UnityEngine;

/// <summary>
/// Holds no behaviour, because both callbacks are empty.
/// </summary>
public class INFScore : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
