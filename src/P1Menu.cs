/*
 * One-player menu. It shows the best endless-mode score, which InvModeUIMenu saves under InvScore,
 * and switches to other scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class P1Menu : MonoBehaviour
{

    public Text countScore;

	void Start ()
    {
        countScore.text = "(Score:" + PlayerPrefs.GetInt("InvScore")+")";
	}
	
	public void BackMenu()
    {
        SceneManager.LoadScene(1);
    }


    public void LoaderScene()
    {
        SceneManager.LoadScene(4);
    }

    public void TheInfiniteMode()
    {
        // Does not load a scene here. It hands the scene name and the start flag to
        // SplashStartSceneScreen instead.
        SplashStartSceneScreen.loadScene = "InvMode";
        SplashStartSceneScreen.startTimer = true;
    }
}
