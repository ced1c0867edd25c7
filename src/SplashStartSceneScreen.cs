using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the splash panel once a button sets startTimer, then loads loadScene after wait seconds.
/// </summary>
public class SplashStartSceneScreen : MonoBehaviour {
    public static string loadScene;
    public static bool startTimer;
    public GameObject SplashPanel;
    public float wait = 1f;
    public float timer;

	void Update () {
        if (startTimer)
        {
            SplashPanel.SetActive(true);
            timer += 1.0f * Time.deltaTime;
            if (timer >= wait)
            {
                startTimer = false;
                timer = 0f;
                SceneManager.LoadScene(loadScene);
            }
        }
	}
}
