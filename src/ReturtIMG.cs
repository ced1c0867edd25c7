/*
 * Shows a downloaded image and a button when the device has network. One request fetches a link as
 * text and another fetches the picture, and GoTO opens the link only if it parses as an absolute
 * http or https address.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReturtIMG : MonoBehaviour {
    public string Linq;
    public RawImage texture;
    public GameObject BTN;
    public string url1 = "http://daltatro.example/512.png";
    public string url2 = "http://daltatro.example/123.txt";
    // Use this for initialization
    void Start () {
       
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {

            StartCoroutine(GetLink(url2));
            StartCoroutine(GetImage(url1));
            // The button appears before either download finishes, so until GetLink completes Linq
            // keeps its inspector value.
            BTN.SetActive(true);
        }
        else
        {
            BTN.SetActive(false);
        }
    }
    public void GoTO()
    {
        System.Uri uri;
        if (System.Uri.TryCreate(Linq, System.UriKind.Absolute, out uri) &&
            (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps))
        {
            Application.OpenURL(uri.AbsoluteUri);
        }
    }
    private IEnumerator GetLink(string url)
    {
        WWW www = new WWW(url);

        yield return www;

        Linq = www.text;

    }
    private IEnumerator GetImage(string url)
    {
        WWW www = new WWW(url);

        yield return www;
        texture.texture = www.texture;

    }
}
