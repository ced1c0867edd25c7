/*
 * Spawns a copy of the Sounds prefab that survives scene loads, and adds another copy each time
 * Start runs.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {
    public GameObject Sounds;
	// Use this for initialization
	void Start () {
        
        GameObject newObject = Instantiate(Sounds, Vector3.zero, Quaternion.identity);
        DontDestroyOnLoad(newObject);

    }
	
}
