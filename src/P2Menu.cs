/*
 * Two-player skin picker. Each side cycles through 26 skins by index, and a skin counts as owned
 * when the stored value under "Skin" plus its index is 1. A locked skin shows that side's lock
 * image and the shared LuckBTN. StartGame stores both chosen indices as P1 and P2 and loads
 * LoadNext only when both skins are owned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class P2Menu : MonoBehaviour
{

    /// <summary>
    /// Serves both players, so it needs 26 sprites, indices 0 to 25.
    /// </summary>
    public Sprite[] _Player1Skins;

    public Image Player1SkinMain;
    public Image Player2SkinMain;

    public int P1skin;
    public int P2skin;

    public GameObject LuckP1;
    public GameObject LuckP2;

    public GameObject LuckBTN;

    public string LoadNext;


    void Start ()
    {
        // When the stored Skin value is 0, skin 0 is marked owned so that it can be played.
        if (PlayerPrefs.GetInt("Skin") == 0)
        {
            PlayerPrefs.SetInt("Skin0", 1);
        }

        RefSkinP1();
        RefSkinP2();

        P1skin = P2skin = 0;
    }

    void Update()
    {

    }

    public void BackMenu()
    {
        SceneManager.LoadScene(1);
    }

    public void P1UP()
    {
        P1skin++;

        // Wraps forward: 25 steps to 26, which becomes 0.
        if(P1skin == 26)
        {
            P1skin = 0;
        }

        RefSkinP1();
        
    }

    public void P1DOWN()
    {
        P1skin--;

        // Wraps backward: 0 steps to -1, which becomes 25.
        if (P1skin == -1)
        {
            P1skin = 25;
        }

        RefSkinP1();

    }

    public void P2UP()
    {
        P2skin++;

        if (P2skin == 26)
        {
            P2skin = 0;
        }

        RefSkinP2();

    }

    public void P2DOWN()
    {
        P2skin--;

        if (P2skin == -1)
        {
            P2skin = 25;
        }

        RefSkinP2();

    }

    public void RefSkinP1()
    {
        Player1SkinMain.sprite = _Player1Skins[P1skin];

        if (PlayerPrefs.GetInt("Skin"+ P1skin.ToString()) == 0)
        {
            LuckP1.SetActive(true);
            // LuckBTN is shared by both sides, so its state follows whichever side was refreshed
            // last.
            LuckBTN.SetActive(true);
        }
        else
        {
            LuckP1.SetActive(false);
            LuckBTN.SetActive(false);
        }

    }

    public void RefSkinP2()
    {
        Player2SkinMain.sprite = _Player1Skins[P2skin];

        if (PlayerPrefs.GetInt("Skin" + P2skin.ToString()) == 0)
        {
            LuckBTN.SetActive(true);
            LuckP2.SetActive(true);
        }
        else
        {
            LuckP2.SetActive(false);
            LuckBTN.SetActive(false);
        }

    }

    public void StartGame()
    {
        // Any value other than 1, including 0 for a skin never bought, blocks the start, and the
        // press does nothing.
        if (PlayerPrefs.GetInt("Skin" + P1skin.ToString()) == 1 && PlayerPrefs.GetInt("Skin" + P2skin.ToString()) == 1)
        {
            PlayerPrefs.SetInt("P1", P1skin);
            PlayerPrefs.SetInt("P2", P2skin);
            SceneManager.LoadScene(LoadNext);
        }
    }
}
