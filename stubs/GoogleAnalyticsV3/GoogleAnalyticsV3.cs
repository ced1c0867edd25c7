// Stand-in for the Google Analytics plugin (GoogleAnalyticsV3): prints what it is given.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void StartSession() { Debug.Log("Analytics: session started"); }
    public void LogScreen(string title) { Debug.Log("Analytics: screen " + title); }
}
