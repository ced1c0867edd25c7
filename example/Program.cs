/*
 * Drives the game headless: it resets the host, builds each scene's objects through the BuildScene
 * callback whenever the host loads a scene, then runs frames and calls button handlers as a
 * player's taps would. It prints the state after each step. The country lookup runs frame by frame
 * until its consent panel shows. Later steps use the menu that BuildScene stores when "MainMenu"
 * loads, which stays null until then.
 */
using System;
using System.IO;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The host: loads scene 0, runs frames and presses a few buttons as a player would.
MainMenu menu = null;
Host.Reset();
Host.Scenes = Scene.BuildList;
// Host.Open calls this with the loaded scene's name; any name but these two loads with no objects.
Host.BuildScene = name =>
{
    if (name == "GetCountry") Scene.FirstLaunch(Path.Combine(AppContext.BaseDirectory, "country.json"), "DE", "FR");
    if (name == "MainMenu") menu = Scene.MainMenu();
};
Host.Open(0);
GetCountry country = Object.FindObjectOfType<GetCountry>();
// At most 500 frames of 0.02 s, stopping once the panel shows; the sleep adds real time between
// frames.
for (int i = 0; i < 500 && !country.PanelQ.activeSelf; i++)
{
    Host.Frame();
    System.Threading.Thread.Sleep(2);
}
Console.WriteLine("Country: " + country._return + ", consent panel open: " + country.PanelQ.activeSelf);

country.CloseWYes();
// Two frames, because a scene load asked for during a frame happens only at its end, and the new
// objects' Start runs in the next frame.
Host.Frame();
Host.Frame();
Console.WriteLine("Consent yes, scene: " + Application.loadedLevelName + ", ads loaded: " + Appodeal.isLoaded(Appodeal.REWARDED_VIDEO));
Console.WriteLine("Name panel open: " + menu.PanelName.activeSelf + ", name: " + menu.myNameText[0].text);

menu.myName.text = "Alice";
menu.SaveMyName();
Host.Frame();
Console.WriteLine("Saved name: " + menu.myNameText[0].text + ", name panel open: " + menu.PanelName.activeSelf);

// 105 frames of 0.1 s give 10.5 s of game time, scaled by Time.timeScale, before the button is
// checked.
for (int i = 0; i < 105; i++) Host.Frame(0.1f);
Console.WriteLine("Video button shown: " + menu.ShowAds.activeSelf);
menu.showRewardedVideo();
Host.Frame();
Text money = GameObject.Find("Money").GetComponent<Text>();
MainMenuBoosterBTN shield = Object.FindObjectOfType<MainMenuBoosterBTN>();
Console.WriteLine("Watched the video, money: " + money.text);

shield.BuyBooster();
Host.Frame();
Console.WriteLine("Bought a shield for " + shield.myCost + ": money " + money.text + ", shields " + shield.count.text);
shield.BuyBooster();
Host.Frame();
Console.WriteLine("Tried again with too little money: money " + money.text + ", shields " + shield.count.text);

menu.OpenSettings();
Console.WriteLine("Settings open: " + menu.SettingsPanel.activeSelf + ", music playing: " + BGM.Sound.isPlaying);
menu.BGMOff();
Host.Frame();
Console.WriteLine("Music off, playing: " + BGM.Sound.isPlaying);
