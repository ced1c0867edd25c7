using UnityEngine;

/// <summary>
/// Holds the player's weapon objects in the order of the scene's weapon buttons and shows the one
/// the last button chose. SetWeapon counts from 1.
/// </summary>
public class WeaponLVL : MonoBehaviour {
    public static bool isActive;
    public GameObject[] Weapons;

	void Start () {
        isActive = false;
        for (int i = 0; i < Weapons.Length; i++)
        {
            Weapons[i].SetActive(false);
        }
	}

	void Update () {
        if (isActive)
        {
            int weapon = Application.loadedLevelName == "InvMode" ? InvModeUIMenu.SetWeapon : UIPlayMode.SetWeapon;
            for (int i = 0; i < Weapons.Length; i++)
            {
                Weapons[i].SetActive(i == weapon - 1);
            }
            isActive = false;
        }
	}
}
