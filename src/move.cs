using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Moves the player's fighter by pushing its "Head" with the keyboard and on-screen stick axes, as P1
/// does outside "Multiplayer". The speed booster doubles the push.
/// </summary>
public class move : MonoBehaviour {
    public float Speed;
    public Transform _head;

	void Start () {
        Speed = 20.0f;
        _head = transform.Find("Head");
	}

	void Update () {
        if (PlayerHealth.Health > 0)
        {
            float push = BoostersLVL.speedActive ? Speed * 2 : Speed;
            _head.GetComponent<Rigidbody2D>().AddForce(new Vector2(Input.GetAxis("Horizontal") * push, Input.GetAxis("Vertical") * push));
            _head.GetComponent<Rigidbody2D>().AddForce(new Vector2(CrossPlatformInputManager.GetAxis("Horizontal") * push, CrossPlatformInputManager.GetAxis("Vertical") * push));
        }
	}
}
