using UnityEngine;

/// <summary>
/// Health of one enemy fighter, on its root object; the weapons reach it with GetComponentInParent.
/// </summary>
public class EnemyHealth : MonoBehaviour {
    public int Health = 100;
}
