/*
 * Menu-side tests drive the game's front-end scripts through the GameTest host. Each one builds
 * its objects with Scene or the helpers and advances time with Run, Seconds or Until. It then
 * checks PlayerPrefs keys, panel activity, the loaded level name, opened URLs and the Appodeal
 * stub. Country lookups and cross-promotion fetches read temporary files through file URLs.
 * Because each test starts from a fresh launch, any earlier-launch state, such as the GDPR keys,
 * is written to PlayerPrefs before the scene is built.
 */
using System.IO;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstLaunchAsksConsentForAListedCountryAndYesStartsTheAds()
    {
        // FileUrl writes the JSON to a temp file and returns a file URI, and LocalPath turns it
        // back into a plain path. The trailing codes passed to FirstLaunch include DE, so the
        // consent question is expected.
        GetCountry g = Scene.FirstLaunch(new System.Uri(FileUrl("{\"ip\":\"127.0.0.1\",\"country\":\"DE\"}")).LocalPath, "FR", "DE");
        // The lookup result arrives over several frames, so frames run until the panel appears.
        // Until stops after 1000 frames, and the asserts then fail instead of hanging.
        Until(() => g.PanelQ.activeSelf);
        Assert.Equal("DE", PlayerPrefs.GetString("Cod"));
        Assert.False(g.Loading.activeSelf);
        g.LearnMore();
        Assert.StartsWith("https://", Application.openedURL);
        g.CloseWYes();
        // One frame is run before the saved answer, the interstitial and the loaded level are
        // checked.
        Run();
        Assert.Equal(1, PlayerPrefs.GetInt("GDPRQ"));
        Assert.True(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    /// <summary>
    /// The three cases are a country outside the list, an empty body and a path with no file. Only
    /// the first goes straight on without asking, and it stores NON as the country.
    /// </summary>
    [Theory]
    [InlineData("{\"country\":\"US\"}", false)]
    [InlineData("", true)]
    [InlineData(null, true)]
    public void CountryLookupOutcomes(string answer, bool asks)
    {
        // A null answer points at a temp path that no test writes, so the lookup has no file to
        // read.
        string file = answer == null ? Path.Combine(Path.GetTempPath(), "missing-country.json") : new System.Uri(FileUrl(answer)).LocalPath;
        GetCountry g = Scene.FirstLaunch(file, "DE");
        // Either outcome ends the wait: the panel appearing, or the game moving straight to
        // MainMenu.
        Until(() => g.PanelQ.activeSelf || Application.loadedLevelName == "MainMenu");
        Assert.Equal(asks, g.PanelQ.activeSelf);
        if (asks)
        {
            g.CloseWNo();
            Run();
            Assert.Equal(0, PlayerPrefs.GetInt("GDPRQ"));
        }
        else Assert.Equal("NON", PlayerPrefs.GetString("Cod"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // Rewarded video is expected to stay unloaded in all three cases, whether the player
        // declined or was never asked.
        Assert.False(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO));
    }

    [Fact]
    public void LaterLaunchSkipsTheLookupAndStartsTheAdsAfterAYes()
    {
        // GDPR and GDPRQ both at 1 stand for a player who already said yes. The given path does
        // not exist, so any lookup made would fail.
        PlayerPrefs.SetInt("GDPR", 1);
        PlayerPrefs.SetInt("GDPRQ", 1);
        GetCountry g = Scene.FirstLaunch("/nonexistent/country.json");
        Run();
        // _return staying empty shows that no answer was read.
        Assert.Equal("", g._return);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.True(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO));
    }

    [Fact]
    public void AdsStartAnalyticsAndAppodealAndShowInterstitialsOnlyWhenLoaded()
    {
        // Analytics and Appodeal report through console output here. Standard output is captured
        // into a StringWriter and restored before the asserts.
        var log = new StringWriter();
        System.Console.SetOut(log);
        new GameObject("GA").AddComponent<GoogleAnalyticsV3>();
        ADSManager manager = Scene.Make<ADSManager>();
        Scene.Make<Ads>();
        ADSManager.ShowIn();
        Run();
        // ShowIn is called before and after a frame, but only one "showing 1" line is expected.
        // The call made before the first frame therefore shows nothing.
        ADSManager.ShowIn();
        System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("Analytics: session started", log.ToString());
        Assert.Contains("Analytics: screen Main Menu", log.ToString());
        Assert.Single(log.ToString().Split('\n'), l => l.Contains("Appodeal: showing 1"));
        manager.BanerSOpen();
        Assert.Equal("market://search?q=pub:daltatro", Application.openedURL);
    }

    [Fact]
    public void MainMenuNavigatesBetweenItsPanels()
    {
        // The panel toggles are checked in sequence, and each step relies on the state the
        // previous one left.
        MainMenu m = Scene.MainMenu();
        Run();
        m.OpenShops();
        Assert.True(m.ShopsPanel.activeSelf && m.ShopSkin.activeSelf);
        Assert.False(m.ButtonMainMenuPanel.activeSelf);
        m.OpenShopWeapon();
        Assert.True(m.ShopWeapon.activeSelf);
        Assert.False(m.ShopSkin.activeSelf);
        m.BackMenu();
        Assert.False(m.ShopsPanel.activeSelf);
        Assert.True(m.ButtonMainMenuPanel.activeSelf);
        m.QuitGame();
        Assert.True(m.PanelExit.activeSelf);
        m.QuitNo();
        Assert.False(m.PanelExit.activeSelf);
        m.QuitYes();
        Assert.True(Application.quitCalled);
        // With default reachability MP shows the online buttons, unlike the offline test below.
        m.MP();
        Assert.True(m.PanelOnlineBTN.activeSelf);
        m.GoToAngry();
        Assert.StartsWith("market://details?id=", Application.openedURL);
        Assert.True(m.PPobj.activeSelf);
        m.P1();
        Run();
        Assert.Equal("1P", Application.loadedLevelName);
    }

    [Fact]
    public void OfflineAndNoConsentCountryPathsOfTheMenu()
    {
        // Cod NON and a stored GDPR yes are combined with no network, so both the privacy button
        // and the online path take their other branch.
        PlayerPrefs.SetString("Cod", "NON");
        PlayerPrefs.SetInt("GDPR", 1);
        Application.internetReachability = NetworkReachability.NotReachable;
        MainMenu m = Scene.MainMenu();
        Run();
        Assert.False(m.PPobj.activeSelf);
        m.MP();
        Assert.True(m.PanelNoEnternet.activeSelf);
        Assert.False(m.PanelOnlineBTN.activeSelf);
        m.PP();
        Run();
        // PP clears GDPR and reloads build index 0.
        Assert.Equal(0, PlayerPrefs.GetInt("GDPR"));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void SettingsToggleAndMusicFollows()
    {
        // A Russian system language still leaves the language pref at 0 after the first frame.
        // Only SetLanguageRus writes 1.
        Application.systemLanguage = SystemLanguage.Russian;
        MainMenu m = Scene.MainMenu();
        Run();
        Assert.Equal(0, PlayerPrefs.GetInt("language"));
        m.SetLanguageRus();
        Assert.Equal(1, PlayerPrefs.GetInt("language"));
        m.SetJoyLeft();
        Assert.True(m.JoyTextRight.activeSelf);
        Assert.False(m.JoyTextLeft.activeSelf);
        Assert.True(BGM.Sound.isPlaying);
        m.BGMOff();
        Assert.False(BGM.Sound.isPlaying);
        Assert.True(m.BGMOffBTN.activeSelf);
        m.BGMOn();
        Assert.True(BGM.Sound.isPlaying);
        // Turning effects and particles off stores 1 under SFX and PRT, and the matching off
        // buttons show.
        m.SoundFXOff();
        m.ParticleOff();
        Assert.Equal(1, PlayerPrefs.GetInt("SFX"));
        Assert.Equal(1, PlayerPrefs.GetInt("PRT"));
        Assert.True(m.SoundFXOffBTN.activeSelf && m.ParticleOffBTN.activeSelf);
    }

    [Fact]
    public void FirstRunAsksForTheNameAndAnEmptyEntryKeepsTheDefault()
    {
        MainMenu m = Scene.MainMenu();
        Run();
        Assert.True(m.PanelName.activeSelf);
        // Player01 is the name shown before any is saved.
        Assert.Equal("Player01", m.myNameText[0].text);
        m.myName.text = "Bob";
        m.SaveMyName();
        Run();
        Assert.Equal("Bob", m.myNameText[0].text);
        Assert.False(m.PanelName.activeSelf);
        // An empty entry leaves the stored name at the default instead of saving an empty string.
        m.myName.text = "";
        m.SaveMyName();
        Assert.Equal("Player01", PlayerPrefs.GetString("MyName"));
    }

    [Fact]
    public void RewardedVideoButtonShowsOnceLoadedAndPays1000()
    {
        MainMenu m = Scene.MainMenu();
        Run();
        Assert.False(m.ShowAds.activeSelf);
        // Appodeal is initialised only after the menu's first frame, so the button starts hidden.
        // Seconds(10.2f) rounds 10.2 × 10 to 102 frames of 0.1 s before the button is expected.
        Appodeal.initialize("", Appodeal.REWARDED_VIDEO);
        Seconds(10.2f);
        Assert.True(m.ShowAds.activeSelf);
        m.showRewardedVideo();
        // Money starts at 0, so the reward alone accounts for the 1000.
        Assert.Equal(1000, Money);
        Assert.False(m.ShowAds.activeSelf);
    }

    [Fact]
    public void ShopBuysOnlyWithEnoughMoney()
    {
        MainMenu m = Scene.MainMenu();
        // Money is set before the first frame, so the label reads 1000 after it.
        PlayerPrefs.SetInt("Money", 1000);
        Run();
        MainMenuBoosterBTN item = Object.FindObjectOfType<MainMenuBoosterBTN>();
        Text label = GameObject.Find("Money").GetComponent<Text>();
        Assert.Equal("1000", label.text);
        item.BuyBooster();
        Run();
        // The purchase takes 800, from 1000 to 200. The second try, with 200 left, changes neither
        // money nor the count.
        Assert.Equal("200", label.text);
        Assert.Equal("1", item.count.text);
        item.BuyBooster();
        Run();
        Assert.Equal(200, Money);
        Assert.Equal("1", item.count.text);
        // SetMoneyBTN adds 100000: 200 becomes 100200.
        m.SetMoneyBTN();
        Assert.Equal(100200, Money);
    }

    [Fact]
    public void MusicSwitchesTrackForLevelsAndSurvivesSceneLoads()
    {
        // Only the GetCountry scene gets the Sounds prefab and its DontDestroy spawner. Later
        // scenes must rely on the copy carried over from it.
        Host.BuildScene = name =>
        {
            if (name != "GetCountry") return;
            GameObject sounds = Go("Sounds");
            sounds.AddComponent<AudioSource>();
            BGM bgm = sounds.AddComponent<BGM>();
            bgm.menu = new AudioClip("гл меню");
            bgm.lvl = new AudioClip("уровни");
            Scene.Make<DontDestroy>().Sounds = Host.Prefab(sounds);
        };
        Host.Open(0);
        Run(2);
        Assert.Equal("гл меню", BGM.Sound.clip.name);
        Assert.True(BGM.Sound.isPlaying);
        // After index 5 opens, the same Sounds(Clone) is still found and now plays the level
        // track.
        Host.Open(5);
        Run();
        Assert.NotNull(GameObject.Find("Sounds(Clone)"));
        Assert.Equal("уровни", BGM.Sound.clip.name);
        Assert.True(BGM.Sound.isPlaying);
        // With BGM set to 1, opening index 4 selects the menu clip but leaves it stopped.
        PlayerPrefs.SetInt("BGM", 1);
        Host.Open(4);
        Run();
        Assert.Equal("гл меню", BGM.Sound.clip.name);
        Assert.False(BGM.Sound.isPlaying);
    }

    [Fact]
    public void OnePlayerMenuShowsBestScoreAndStartsEndlessThroughTheSplash()
    {
        // InvScore is the stored best score that the menu shows in brackets.
        PlayerPrefs.SetInt("InvScore", 7);
        P1Menu p = Scene.Make<P1Menu>();
        SplashStartSceneScreen splash = Scene.Make<SplashStartSceneScreen>();
        // The splash starts hidden so that TheInfiniteMode visibly activates it.
        splash.SplashPanel.SetActive(false);
        Run();
        Assert.Equal("(Score:7)", p.countScore.text);
        p.TheInfiniteMode();
        Run();
        Assert.True(splash.SplashPanel.activeSelf);
        Assert.Equal("", Application.loadedLevelName);
        // InvMode is not loaded on the next frame, only after Seconds(1), which is ten frames of
        // 0.1 s.
        Seconds(1);
        Assert.Equal("InvMode", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectOpensSetsAndLevelsOnlyAfterTheirPredecessor()
    {
        LevelSelect select = Scene.Make<LevelSelect>();
        select.Set = Objects(5);
        ButtonLevelSet set2 = Scene.Make<ButtonLevelSet>();
        set2.Myset = 2;
        set2.LavelToOpenNext = 10;
        ButtonLavelSel level2 = Scene.Make<ButtonLavelSel>();
        level2.mySet = 1;
        level2.myLevel = 2;
        level2.Loadlevel = "Level2";
        Scene.Make<SplashStartSceneScreen>();
        // With no prefs set, set 2 and level 2 stay locked: neither opens nor loads, even after 15
        // frames of 0.1 s.
        Run();
        select.OpenSet2();
        level2.LoadMyLevel();
        Seconds(1.5f);
        Assert.False(select.Set[1].activeSelf);
        Assert.True(set2.LuckBTN.activeSelf && level2.LuckBTN.activeSelf);
        Assert.Equal("", Application.loadedLevelName);

        PlayerPrefs.SetInt("110", 3);
        PlayerPrefs.SetInt("1", 1);
        PlayerPrefs.SetInt("12", 2);
        // RefBTN is called after the prefs are written so the buttons reread them before the
        // second attempt.
        set2.RefBTN();
        level2.RefBTN();
        select.OpenSet2();
        Assert.True(select.Set[1].activeSelf);
        Assert.False(select.MainBTN.activeSelf || set2.LuckBTN.activeSelf || level2.LuckBTN.activeSelf);
        // The asserts expect two of the level's three stars, S1 and S2, with S3 hidden.
        Assert.True(level2.S1.activeSelf && level2.S2.activeSelf);
        Assert.False(level2.S3.activeSelf);
        level2.LoadMyLevel();
        Seconds(1.1f);
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void TwoPlayerMenuCyclesSkinsAndStartsOnlyWithOwnedOnes()
    {
        P2Menu m = Scene.Make<P2Menu>();
        m._Player1Skins = Enumerable.Range(0, 26).Select(i => new Sprite(Vector3.one)).ToArray();
        m.LoadNext = "Level1";
        Run();
        Assert.False(m.LuckP1.activeSelf);
        // P1DOWN from skin 0 wraps to index 25, the last of the 26 sprites.
        m.P1DOWN();
        Assert.Equal(25, m.P1skin);
        Assert.Same(m._Player1Skins[25], m.Player1SkinMain.sprite);
        Assert.True(m.LuckP1.activeSelf);
        // Skin 25 is not owned, so its lock shows and StartGame loads nothing.
        m.StartGame();
        Run();
        Assert.Equal("", Application.loadedLevelName);
        m.P1UP();
        // P1UP wraps back to 0. Owning Skin1 lets player 2 step to skin 1 with no lock, and
        // starting stores that choice under P2.
        PlayerPrefs.SetInt("Skin1", 1);
        m.P2UP();
        Assert.False(m.LuckP2.activeSelf);
        m.StartGame();
        Run();
        Assert.Equal(1, PlayerPrefs.GetInt("P2"));
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void OnlineSearchWaitsARandomTimeThenLoadsTheMatch()
    {
        MPMain m = Scene.Make<MPMain>();
        Connecting dots = Scene.Make<Connecting>();
        Run();
        Application.internetReachability = NetworkReachability.NotReachable;
        // Offline, the search shows the no-internet panel and never starts.
        m.SearchPlayer();
        Assert.True(m.PanelNoEnternet.activeSelf);
        Assert.False(m.IsStartSearch);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        m.SearchPlayer();
        // The search waits iMax seconds, a value between 2 and 19 inclusive.
        Assert.InRange(m.iMax, 2, 19);
        Assert.True(m.PanelConnecting.activeSelf);
        Seconds(0.8f);
        Assert.Equal(".        ", dots.text.text);
        // Seconds(iMax - 1) stops one second short, so nothing is loaded yet. The final second
        // then loads Multiplayer.
        Seconds(m.iMax - 1);
        Assert.Equal("", Application.loadedLevelName);
        Seconds(1);
        Assert.Equal("Multiplayer", Application.loadedLevelName);
    }

    [Fact]
    public void InstallRewardIsPaidOnceWhenThePromotedAppIsInstalled()
    {
        // A Find whose package is not installed opens the coins panel.
        Find missing = Scene.Make<Find>();
        missing.bundleIds = "com.example.other";
        Run();
        Assert.True(missing.PanelCoins.activeSelf);
        missing.ClotePanel();
        Assert.False(missing.PanelCoins.activeSelf);
        Host.InstalledPackages.Add("com.example.other");
        Scene.Make<Find>().bundleIds = "com.example.other";
        Run();
        Scene.Make<Find>().bundleIds = "com.example.other";
        Run();
        // Two Find objects run after the install, yet money is 10000 and not 20000. The reward is
        // paid once and the package is recorded under InstallApp.
        Assert.Equal(10000, Money);
        Assert.Equal("com.example.other", PlayerPrefs.GetString("InstallApp"));
    }

    [Fact]
    public void CrossPromotionFetchesItsLinkAndOpensOnlyWebLinks()
    {
        ReturtIMG r = Scene.Make<ReturtIMG>();
        r.url2 = FileUrl("https://example.org/app");
        r.url1 = FileUrl("PNG");
        // url2 serves the link text and url1 the image bytes, and Until waits for both.
        Until(() => r.Linq != "" && r.texture.texture != null);
        Assert.True(r.BTN.activeSelf);
        r.GoTO();
        Assert.Equal("https://example.org/app", Application.openedURL);
        // A market link is not opened, so openedURL keeps the earlier web link.
        r.Linq = "market://details?id=x";
        r.GoTO();
        Assert.Equal("https://example.org/app", Application.openedURL);

        Application.internetReachability = NetworkReachability.NotReachable;
        ReturtIMG offline = Scene.Make<ReturtIMG>();
        Run();
        Assert.False(offline.BTN.activeSelf);
    }
}
