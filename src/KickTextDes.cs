/*
 * Fades and lifts the sprite on its own object, then destroys it. Each frame alpha drops by 0.02
 * and the object rises 0.1 units, so from full opacity it lasts about 50 frames and climbs about 5
 * units.
 */
using UnityEngine;
using System.Collections;

public class KickTextDes : MonoBehaviour
{

    public GameObject img;
    private float alpha = 1f;

    void Start()
    {
        img = gameObject;

        StartCoroutine(FadeOut());
    }


    IEnumerator FadeOut()
    {
        while (img.GetComponent<SpriteRenderer>().color.a > 0.02f)
        {

            yield return new WaitForEndOfFrame();

            alpha -= 0.02f;
            

            transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z);

            img.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, alpha);

            // Destroys the object once alpha falls below 0.02, and break ends the coroutine at
            // once.
            if (img.GetComponent<SpriteRenderer>().color.a < 0.02f)
            {
                Destroy(this.gameObject);
                break;
            }

        }


    }


}
