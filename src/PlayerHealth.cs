using UnityEngine;

/// <summary>
/// The player's health in the level, endless and bonus modes. Static, like P1.Health, so the
/// weapons, boosters and WinLose read it without a reference.
/// </summary>
public class PlayerHealth : MonoBehaviour {
    public static int Health;

	void Start () {
        Health = 100;
	}
}
