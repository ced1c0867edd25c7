using UnityEngine;

/// <summary>
/// Sits on the main camera and watches both fighters' health. In a level it raises the win or loss
/// in UIPlayMode; in the endless mode it counts each kill and brings the next enemy. It raises the
/// loss once per scene, so the slowed timeScale doesn't undo a button that sets it back to 1.
/// </summary>
public class WinLose : MonoBehaviour {

    public GameObject Enemy;
    bool isLose;

    public void GetEnemy()
    {
        Enemy = GameObject.Find("Enemy");
    }

	void Update () {
        if (Enemy == null)
        {
            GetEnemy();
        }

        if (UIPlayMode.isStart)
        {
            // WinLose pays and writes the stars only on its first call, so it is called for the
            // win only once the enemy is dead.
            if (Enemy != null && !UIPlayMode.isWin && Enemy.GetComponent<EnemyHealth>().Health <= 0)
            {
                UIPlayMode.isWin = true;
                UIPlayMode.WinLose();
            }
            if (PlayerHealth.Health <= 0 && !isLose)
            {
                isLose = true;
                UIPlayMode.WinLose();
            }
        }

        if (InvModeUIMenu.isStart)
        {
            if (Enemy != null && Enemy.GetComponent<EnemyHealth>().Health <= 0 && PlayerHealth.Health > 0)
            {
                // The body stays where it fell under another name, so the next "Enemy" is the new one.
                InvModeUIMenu.CountAIDes++;
                Enemy.name = "EnemyDead";
                Enemy = null;
                FindObjectOfType<SpawnerAIInvMode>().StartInstAI();
            }
            if (PlayerHealth.Health <= 0 && !isLose)
            {
                isLose = true;
                InvModeUIMenu.WinLose();
            }
        }
	}
}
