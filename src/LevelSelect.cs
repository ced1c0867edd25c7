/*
 * Switches the level-select screen between the main button and five level sets. RefSet hides every
 * set and shows the main button, and each OpenSet call resets first, so at most one set is visible
 * at a time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelect : MonoBehaviour {

    public GameObject MainBTN;
    public GameObject[] Set;

    void Start ()
    {
        RefSet();

    }

    void Update ()
    {

    }

    public void BackToP1()
    {
        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// Set must hold at least five entries, since indexes 0 to 4 are used directly.
    /// </summary>
    public void RefSet()
    {
        MainBTN.SetActive(true);

        Set[0].SetActive(false);
        Set[1].SetActive(false);
        Set[2].SetActive(false);
        Set[3].SetActive(false);
        Set[4].SetActive(false);
    }


    public void OpenSet1()
    {
        RefSet();
        MainBTN.SetActive(false);
        Set[0].SetActive(true);
    }

    public void OpenSet2()
    {
        // Sets 2 to 5 open only when the stored value under their key is above zero; otherwise the
        // press is ignored and the screen stays as it is. Set 1 has no such check.
        if(PlayerPrefs.GetInt("110") > 0)
        {
            RefSet();
            MainBTN.SetActive(false);
            Set[1].SetActive(true);
        }
    }

    public void OpenSet3()
    {
        if (PlayerPrefs.GetInt("210") > 0)
        {
            RefSet();
            MainBTN.SetActive(false);
            Set[2].SetActive(true);
        }
    }

    public void OpenSet4()
    {
        if (PlayerPrefs.GetInt("310") > 0)
        {
            RefSet();
            MainBTN.SetActive(false);
            Set[3].SetActive(true);
        }
    }

    public void OpenSet5()
    {
        if (PlayerPrefs.GetInt("410") > 0)
        {
            RefSet();
            MainBTN.SetActive(false);
            Set[4].SetActive(true);
        }
    }
}
