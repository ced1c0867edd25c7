using UnityEngine;

public class P1Health : MonoBehaviour {
    public UnityEngine.UI.Image img;
    public float i;
	// Use this for initialization
	void Start () {
        img = GetComponent<UnityEngine.UI.Image>();
	}
	
	// Update is called once per frame
	void Update () {
        // The fill assumes a starting health of 100. For example, 45 gives 0.45.
        i = P1.Health / 100.0f;
        img.fillAmount = i;
	}
}
