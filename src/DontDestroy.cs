using UnityEngine;

public class DontDestroy : MonoBehaviour {
    public GameObject Sounds;
	// Use this for initialization
	void Start () {
        
        // Each Start spawns a new copy that survives later scene loads.
        GameObject newObject = Instantiate(Sounds, new Vector3(0, 0, 0), Quaternion.identity);
        DontDestroyOnLoad(newObject);

    }
	
}
