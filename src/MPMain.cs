/*
 * Matchmaking wait. SearchPlayer shows the connecting panel and picks a random limit, and Update
 * counts elapsed seconds until they exceed that limit, then loads the Multiplayer scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MPMain : MonoBehaviour
{
    public GameObject PanelConnecting;
    public GameObject PanelNoEnternet;
    public int iMax;
    private float searchTime;
    public bool IsStartSearch;

	void Start ()
    {
        PanelConnecting.SetActive(false);
        IsStartSearch = false;
    }
	

	void Update ()
    {
        if(IsStartSearch)
        {
            searchTime += 1f * Time.deltaTime;

            if (searchTime > iMax)
            {
                IsStartSearch = false;
                SceneManager.LoadScene("Multiplayer");
            }
        }
	}

    public void SearchPlayer()
    {
        // Without internet the search never starts and only the no-internet panel is shown.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            PanelNoEnternet.SetActive(true);
        }
        else
        {
            // Random.Range with ints excludes the upper bound, so the wait limit is 2 to 19
            // seconds.
            iMax = Random.Range(2, 20);
            IsStartSearch = true;
            PanelConnecting.SetActive(true);
        }
    }

}
