/*
 * Spawns one enemy named Enemy at this object's position, picking a skin index from 0 to 13, so
 * Skins needs at least 14 entries. When the pick equals the stored Skin value it calls Start again
 * to draw anew, so the enemy never gets the player's stored skin.
 */
using UnityEngine;

public class SpawnerAIInvMode : MonoBehaviour
{
    public Transform[] Skins;

    void Start()
    {
        StartInstAI();
    }

    public void StartInstAI()
    {
        int rnd = Random.Range(0, 14);

        if (rnd != PlayerPrefs.GetInt("Skin"))
        {
            Transform enemy = Instantiate(Skins[rnd], transform.position, Quaternion.identity);
            enemy.name = "Enemy";
        }
        else
        {
            rnd = Random.Range(0, 14);
            Start();
        }
    }
}
