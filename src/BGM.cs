/*
 * Plays background music through one AudioSource and switches between the menu clip and the level
 * clip by scene index, following the BGM preference.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class BGM : MonoBehaviour {
    public static AudioSource Sound;
    public AudioSource Sound2;
    public AudioClip menu;
    public AudioClip lvl;
    public int curLVL;
	// Use this for initialization
	void Start () {
        curLVL = -1;
       Sound2 = GetComponent<AudioSource>();
        Sound2.clip = menu;
        // The static copy lets the static StartMusic reach this source, so StartMusic works only
        // after a Start has run.
        Sound = Sound2;

        StartMusic();
    }



    public static void StartMusic()
    {
        // A stored 0, which is also the default when the key is unset, means music is on; any
        // other value stops it.
        if (PlayerPrefs.GetInt("BGM") == 0)
        {
            Sound.Play();

        }
        else
        {
            Sound.Stop();
        }
    }
    void Update()
    {
        // Scenes with index below 5 use the menu clip; checking the current clip name makes the
        // swap and restart happen once per change rather than every frame.
        if (Application.loadedLevel < 5)
        {
            if (Sound2.clip.name == "уровни")
            {


                Sound2.clip = menu;

                Sound = Sound2;

                StartMusic();

            }
        }
        else
        {
            if (Sound2.clip.name == "гл меню")
            {


                Sound2.clip = lvl;

                Sound = Sound2;

                StartMusic();
            }
        }
    }

}
