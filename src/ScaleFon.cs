/*
 * Stretches the background sprite every frame to fill the main orthographic camera's view, and
 * draws it behind with sorting order -3.
 */
using UnityEngine;

public class ScaleFon : MonoBehaviour {
    public SpriteRenderer sr;
    public float w;
    public float h;
	// Use this for initialization
	void Start () {
        sr = GetComponent<SpriteRenderer>();
        sr.sortingOrder = -3;
	}
	
	// Update is called once per frame
	void Update () {
        w = sr.sprite.bounds.size.x;
        h = sr.sprite.bounds.size.y;
        float screenHeight    = Camera.main.orthographicSize * 2.0f;
        // For example, an orthographic size of 5 gives a height of 10 units; on a 1920 by 1080
        // screen the width is 10/1080*1920, about 17.8 units.
        float screenWidth = screenHeight / Screen.height * Screen.width;

        transform.localScale = new Vector3(screenWidth / w, screenHeight / h, 1);
    }
}
