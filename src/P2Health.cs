using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Fills the bar from P2.Health; 50 health gives a fillAmount of 0.5.
/// </summary>
public class P2Health : MonoBehaviour {

	public Image img;
	public float i;


	// Use this for initialization
	void Start () {
		img = GetComponent<Image>();
	}

	// Update is called once per frame
	void Update () {
		i = P2.Health / 100f;
		img.fillAmount = i;
	}
}
