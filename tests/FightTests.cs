/*
 * Drives the game's fight scenes end to end through the host: each test builds objects with the
 * GameTest helpers, moves time with Run (frames) or Seconds, then checks panels, health, forces,
 * PlayerPrefs values and the loaded level. Level, Endless and Bonus build whole scenes, and tests
 * that reload a scene hand one of them to Host.BuildScene so the reload rebuilds it and rebinds
 * the test's ui variable. Fights begin only after a countdown, so tests either wait past it with
 * Seconds or set the countdown's static Fight flag themselves. Forces are read from
 * Rigidbody2D.totalForce, a running sum, so each expected value counts every push since the body
 * was made.
 */
using System;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class FightTests : GameTest
{
    /// <summary>
    /// Builds a story level with 6 booster slots, 11 weapon slots, a 100-coin reward, a countdown
    /// with joysticks, the player and one enemy. mySet 1 and myLevel 1 are why results land under
    /// the PlayerPrefs key "11"; the bonus test uses mySet 1 and myLevel 5 and reads "15". myLvl 5
    /// is the index that RestartLose reloads in the restart test.
    /// </summary>
    static UIPlayMode Level()
    {
        MainCamera();
        UIPlayMode ui = Scene.Make<UIPlayMode>();
        ui.Boosters = Objects(6);
        ui.Weapons = Objects(11);
        ui.SetMoneyWin = 100;
        ui.mySet = 1;
        ui.myLevel = 1;
        ui.myLvl = 5;
        ui.nextLVL = "Level2";
        Scene.Make<CountDown>().Joy = Joysticks();
        Player();
        Enemy();
        return ui;
    }

    /// <summary>
    /// Closes both start panels, then waits 4.2 seconds; the first test shows Fight still false at
    /// 3.8 seconds and true by 4.2, so this ends just after the countdown.
    /// </summary>
    static void StartFight(UIPlayMode ui)
    {
        Run();
        ui.CloseToStart1();
        ui.CloseToStart2();
        Seconds(4.2f);
    }

    /// <summary>
    /// Sends the collision to every component on the weapon's object, with target as the other
    /// object and a single contact at (0.5, 0); by default it is the exit event.
    /// </summary>
    static void Hit(Component weapon, GameObject target, string message = "OnCollisionExit2D")
    {
        weapon.gameObject.SendMessage(message, new Collision2D(target, new Vector2(0.5f, 0)));
    }

    /// <summary>Loses the fight, presses the lose panel's Back and checks that the menu it opens
    /// runs at full speed.</summary>
    static void LoseAndGoBack(Action back, int menu)
    {
        PlayerHealth.Health = 0;
        Run();
        // Drops any rebuild lambda set earlier in the test, so the menu load below does not
        // rebuild the fight scene.
        Host.BuildScene = null;
        back();
        Run(2);
        Assert.Equal(menu, Application.loadedLevel);
        // The lose panel sets timeScale to 0.1 (see the restart test), so 1 here shows that going
        // back restored normal speed.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelIsPlayedFromItsStartPanelToAPaidWin()
    {
        UIPlayMode ui = Level();
        Run();
        Assert.True(ui.StartPanel.activeSelf);
        ui.DontShow();
        Assert.True(ui.PanelInfo.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("DShow"));
        ui.CloseToStart2();
        // At 3.8 seconds the countdown is nearly over: the joystick image is already on, but Fight
        // is not yet set.
        Seconds(3.8f);
        Assert.True(GameObject.Find("Joy0").GetComponent<Image>().enabled);
        Assert.False(CountDown.Fight);
        Seconds(0.4f);
        Assert.True(CountDown.Fight);
        // After 2.5 seconds of fighting the clock reads 2, and a further second spent paused
        // leaves it at 2, so Pause stops the clock.
        Seconds(2.5f);
        Assert.Equal("2", ui.TimeText.text);
        ui.Pause();
        Seconds(1);
        Assert.Equal("2", ui.TimeText.text);
        ui.Continue();
        Assert.False(UIPlayMode.firstAIdead);
        // The only enemy dies with the player at full health and no booster, which gives all three
        // stars: ok3 shows and 3 is stored under "11".
        GameObject.Find("Enemy").GetComponent<EnemyHealth>().Health = 0;
        Run();
        Assert.True(ui.PanelMoney.activeSelf && ui.ok3.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("11"));
        Assert.Equal(1, PlayerPrefs.GetInt("1"));
        ui.CloseMoney();
        Assert.True(ui.PanelWin.activeSelf);
        ui.NextWin();
        Run();
        // NextWin pays the 100 coins set in Level before loading nextLVL.
        Assert.Equal(100, Money);
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void WinWithABoosterAndLowHealthShowsOneStarKeepsTheBestAndTheVideoDoublesTheReward()
    {
        // The rewarded-video type is started before the level is built; the test then expects
        // X2BTN to be visible.
        Appodeal.initialize("", Appodeal.REWARDED_VIDEO);
        // A stored best of 2 stars; the one-star win below must leave it at 2.
        PlayerPrefs.SetInt("11", 2);
        UIPlayMode ui = Level();
        StartFight(ui);
        Assert.True(ui.X2BTN.activeSelf);
        ui.Booster1();
        // Using a booster and ending the fight on 20 health gives the one-star result, with
        // neither ok2 nor ok3 shown.
        PlayerHealth.Health = 20;
        GameObject.Find("Enemy").GetComponent<EnemyHealth>().Health = 0;
        Run();
        Assert.Equal(2, PlayerPrefs.GetInt("11"));
        Assert.False(ui.ok2.activeSelf || ui.ok3.activeSelf);
        // The video pays 100 at once and leaving through BackToMenuWin pays the level's 100 again:
        // 200 in all, twice SetMoneyWin. Level 4 is the menu that the lose path also returns to.
        ui.X2MoneyWin();
        Assert.Equal(100, Money);
        ui.BackToMenuWin();
        Run();
        Assert.Equal(200, Money);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void LosingShowsTheLosePanelAndRestartReloadsTheLevel()
    {
        UIPlayMode ui = Level();
        StartFight(ui);
        PlayerHealth.Health = 0;
        Run();
        Assert.True(ui.PanelLose.activeSelf);
        // Losing slows the game to a tenth of normal speed.
        Assert.Equal(0.1f, Time.timeScale);
        // The lambda rebuilds the level and rebinds ui, so the asserts and the second fight below
        // use the reloaded scene's objects.
        Host.BuildScene = name => ui = Level();
        ui.RestartLose();
        Run(2);
        Assert.Equal(5, Application.loadedLevel);
        Assert.True(ui.StartPanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        StartFight(ui);
        // A second loss in the same test, this time leaving through the lose panel's Back to level
        // 4.
        LoseAndGoBack(ui.BackToMenuLose, 4);
    }

    [Fact]
    public void PlayerMovesWithBothInputsAndTheSpeedBoosterDoublesThePush()
    {
        Rigidbody2D head = Player();
        BoostersLVL boosters = Scene.Make<BoostersLVL>();
        // One axis comes from Input and the other from CrossPlatformInputManager, so both input
        // sources must be read for both axes to move.
        Input.SetAxis("Horizontal", 1);
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        Run();
        Assert.Equal(new Vector3(20, 20, 0), (Vector3)head.totalForce);
        PlayerPrefs.SetInt("speed", 1);
        boosters.SetSpeed();
        Run();
        // totalForce keeps summing, so 60 means the boosted frame pushed 40 per axis, twice the
        // first frame's 20.
        Assert.Equal(new Vector3(60, 60, 0), (Vector3)head.totalForce);
    }

    [Fact]
    public void ForceAndInvulnerabilityBoostersChangeKicksAndLaserDamage()
    {
        Rigidbody2D head = Player();
        BoostersLVL boosters = Scene.Make<BoostersLVL>();
        GameObject body = Go("Body", "AIBody", x: 1);
        Rigidbody2D pushed = body.AddComponent<Rigidbody2D>();
        GameObject foot = Go("Foot");
        foot.AddComponent<Rigidbody2D>();
        AddForceToKick kickForce = foot.AddComponent<AddForceToKick>();
        // With force 300 the first kick adds 200 even though a force booster is owned; after
        // SetForce spends it, the second kick adds 300 (500 − 200).
        kickForce.force = 300;
        LaserMap laser = Go("Laser").AddComponent<LaserMap>();
        Collider2D playerBody = Go("PlayerBody", "PlayerBody").AddComponent<Collider2D>();
        PlayerPrefs.SetInt("force", 1);
        PlayerPrefs.SetInt("invulnerability", 1);
        Run();
        Hit(kickForce, body, "OnCollisionEnter2D");
        Assert.Equal(200, pushed.totalForce.x, 3);
        boosters.SetForce();
        Hit(kickForce, body, "OnCollisionEnter2D");
        Assert.Equal(500, pushed.totalForce.x, 3);

        boosters.SetInvulnerability();
        // Inside the invulnerability window the laser does no damage; 30.2 seconds later the same
        // trigger costs 1 point, so the effect has ended by then.
        laser.gameObject.SendMessage("OnTriggerEnter2D", playerBody);
        Assert.Equal(100, PlayerHealth.Health);
        Seconds(30.2f);
        laser.gameObject.SendMessage("OnTriggerEnter2D", playerBody);
        Assert.Equal(99, PlayerHealth.Health);
        Assert.Equal(0, PlayerPrefs.GetInt("force") + PlayerPrefs.GetInt("invulnerability"));
    }

    [Fact]
    public void ShieldHealthAndDeadBoostersSpendOneCountAndNoneLeftDoesNothing()
    {
        UIPlayMode ui = Level();
        BoostersLVL boosters = Scene.Make<BoostersLVL>();
        PlayerPrefs.SetInt("shield", 1);
        PlayerPrefs.SetInt("health", 1);
        PlayerPrefs.SetInt("dead", 1);
        StartFight(ui);
        boosters.SetShield();
        Assert.True(boosters.shield.activeSelf);
        Seconds(5.2f);
        Assert.False(boosters.shield.activeSelf);
        boosters.SetHealth();
        boosters.SetDead();
        // Each count was 1, so the second SetHealth and SetDead find none left and do nothing; the
        // 150 and 50 below come from a single use of each.
        boosters.SetHealth();
        boosters.SetDead();
        Assert.Equal(150, PlayerHealth.Health);
        Assert.Equal(50, GameObject.Find("Enemy").GetComponent<EnemyHealth>().Health);
        Assert.Equal(0, PlayerPrefs.GetInt("shield") + PlayerPrefs.GetInt("health") + PlayerPrefs.GetInt("dead"));
    }

    [Fact]
    public void ChosenWeaponShowsAndEachMeleeWeaponDealsItsDamage()
    {
        UIPlayMode ui = Level();
        GameObject fighter = GameObject.Find("PlayerFighter");
        WeaponLVL weapons = fighter.AddComponent<WeaponLVL>();
        weapons.Weapons = Objects(11);
        Run();
        Assert.DoesNotContain(weapons.Weapons, w => w.activeSelf);
        // Weapon3 shows slot 2 (counting from 0) and also sets UIPlayMode.isBooster.
        ui.Weapon3();
        Run();
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 11).Where(i => weapons.Weapons[i].activeSelf));
        Assert.True(UIPlayMode.isBooster);

        GameObject enemy = GameObject.Find("Enemy");
        // Each pair adds one weapon script to a new object together with the damage it should deal
        // to the enemy's Head child. The drop is measured hit by hit, so each value must match
        // exactly whatever health is left.
        var damage = new (Func<GameObject, Component>, int)[]
        {
            (g => g.AddComponent<Knife>(), 3), (g => g.AddComponent<Hammer>(), 5), (g => g.AddComponent<DualS>(), 7),
            (g => g.AddComponent<Lasers>(), 9), (g => g.AddComponent<Kastet>(), 13), (g => g.AddComponent<Bulova>(), 17),
        };
        foreach ((Func<GameObject, Component> add, int points) in damage)
        {
            int before = enemy.GetComponent<EnemyHealth>().Health;
            Hit(add(Go("Weapon")), enemy.transform.Find("Head").gameObject);
            Assert.Equal(before - points, enemy.GetComponent<EnemyHealth>().Health);
        }
    }

    [Fact]
    public void GunFiresBulletsOnceTheFightStartsWithItsSound()
    {
        Player();
        GameObject enemy = Enemy();
        GameObject bullet = Go("Bullet");
        bullet.AddComponent<Rigidbody2D>();
        Bullet b = bullet.AddComponent<Bullet>();
        b.myId = 2;
        b.speed = 100;
        Gun gun = Scene.Make<Gun>();
        // The gun fires copies of a prefab made from the bullet, found afterwards by their
        // "(Clone)" name.
        gun.bullet = Host.Prefab(bullet).transform;
        gun.Spawn = gun.anim.transform;
        gun.myId = 2;
        gun.timeMax = 1;
        GameObject speaker = Go("GunSound");
        speaker.AddComponent<AudioSource>();
        GunSound sound = speaker.AddComponent<GunSound>();
        sound.GunAud = new AudioClip("gun");
        sound.Laser1Aud = new AudioClip("laser1");
        // Two seconds before the fight give no shot; once Fight is set, 1.1 seconds with timeMax 1
        // are enough for one.
        Seconds(2);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        CountDown.Fight = true;
        Seconds(1.1f);
        GameObject shot = GameObject.Find("Bullet(Clone)");
        // Bullet speed 100 shows up as a push of 100 along x; the sound played is Laser1Aud, not
        // GunAud.
        Assert.Equal(100, shot.GetComponent<Rigidbody2D>().totalForce.x, 3);
        Assert.Equal("laser1", sound.aud.clip.name);
        Assert.True(sound.aud.isPlaying);
        shot.SendMessage("OnCollisionExit2D", new Collision2D(enemy.transform.Find("Head").gameObject));
        Run();
        // A bullet hit on the head takes 7 points, 100 down to 93.
        Assert.Equal(93, enemy.GetComponent<EnemyHealth>().Health);
        // == uses the Object operator, which counts a destroyed object as null, so this checks
        // that the bullet was destroyed after hitting.
        Assert.True(shot == null);
    }

    [Fact]
    public void EnemyChasesThePlayerAndPausesAfterClosingIn()
    {
        Rigidbody2D player = Player(10);
        AI ai = Enemy().GetComponent<AI>();
        ai.speed = 10;
        Rigidbody2D head = ai._head.GetComponent<Rigidbody2D>();
        // Before the fight, two frames leave the head without any push.
        Run(2);
        Assert.Equal(0, head.totalForce.x);
        CountDown.Fight = true;
        Run();
        // The first fighting frame pushes the head by 10, the speed set above.
        Assert.Equal(10, head.totalForce.x, 3);
        player.transform.position = new Vector3(2, 0, 0);
        Seconds(1.9f);
        // With the player only 2 units away, 1.9 seconds add just one more push of 10. Moving the
        // player out to x 10 brings new pushes within 0.4 seconds.
        Assert.Equal(20, head.totalForce.x, 3);
        player.transform.position = new Vector3(10, 0, 0);
        Seconds(0.4f);
        Assert.True(head.totalForce.x > 20);
    }

    [Fact]
    public void LaserTrapCyclesAndHurtsBothSides()
    {
        Player();
        GameObject enemy = Enemy();
        GameObject trap = Go("Trap");
        trap.AddComponent<AudioSource>();
        LaserDetect detect = trap.AddComponent<LaserDetect>();
        detect.laser = Go("Laser");
        LaserMap map = detect.laser.AddComponent<LaserMap>();
        Run();
        // The trap's laser is still off at 9.8 seconds and on by 10.2 with its sound playing; 10
        // seconds later both are off again.
        Seconds(9.8f);
        Assert.False(detect.laser.activeSelf);
        Seconds(0.4f);
        Assert.True(detect.laser.activeSelf && detect.aud.isPlaying);
        // The enemy's head and the player's leg each take 1 point from one trigger.
        map.gameObject.SendMessage("OnTriggerEnter2D", enemy.transform.Find("Head").gameObject.AddComponent<Collider2D>());
        map.gameObject.SendMessage("OnTriggerEnter2D", Go("Leg", "PlayerBody").AddComponent<Collider2D>());
        Assert.Equal(99, enemy.GetComponent<EnemyHealth>().Health);
        Assert.Equal(99, PlayerHealth.Health);
        Seconds(10);
        Assert.False(detect.laser.activeSelf || detect.aud.isPlaying);
    }

    [Fact]
    public void MovingPropsWaitForTheFight()
    {
        OBJTransform platform = Go("Platform").AddComponent<OBJTransform>();
        // Two waypoints; the platform starts at zero, which is dot[1].
        platform.dot = new[] { new Vector3(1, 0, 0), new Vector3(0, 0, 0) };
        platform.speed = 10;
        GameObject ring = Go("Ring");
        ring.AddComponent<HingeJoint2D>();
        ring.AddComponent<Rigidbody2D>();
        ring.AddComponent<CircleBorder>();
        Kosmonaft drifter = Go("Kosmonaft").AddComponent<Kosmonaft>();
        drifter.speed = 1000;
        // For three frames before the fight the platform stays put and the ring stays kinematic
        // with its hinge off, while the drifter still picks a new target within a second.
        Run(3);
        Assert.Equal(Vector3.zero, platform.transform.localPosition);
        Assert.True(ring.GetComponent<Rigidbody2D>().isKinematic);
        Assert.False(ring.GetComponent<HingeJoint2D>().enabled);
        Vector3 firstTarget = drifter.RandomV3;
        Seconds(1);
        Assert.NotEqual(firstTarget, drifter.RandomV3);
        CountDown.Fight = true;
        Run(5);
        // Five fighting frames at speed 10 bring the platform to dot[0]. After eight more, i is 0
        // again, so the index wraps around the two waypoints.
        Assert.Equal(new Vector3(1, 0, 0), platform.transform.localPosition);
        Run(8);
        Assert.Equal(0, platform.i);
        Assert.False(ring.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(ring.GetComponent<HingeJoint2D>().enabled);
    }

    [Fact]
    public void ArenaBordersBounceCameraAndBackground()
    {
        Borders borders = Go("Borders").AddComponent<Borders>();
        borders.b = Objects(4);
        GameObject ball = Go("Ball");
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Bounce>().force = 10;
        Rigidbody2D other = Go("Other", x: 2).AddComponent<Rigidbody2D>();
        CameraPos follow = Go("CameraPos").AddComponent<CameraPos>();
        follow.t1 = Go("T1", x: 4).transform;
        follow.t2 = Go("T2", x: 2).transform;
        follow.cam = MainCamera().gameObject;
        follow.cam.transform.position = new Vector3(0, 0, -10);
        SpriteRenderer background = Go("Fon").AddComponent<SpriteRenderer>();
        background.sprite = new Sprite(new Vector3(2, 2, 0));
        background.gameObject.AddComponent<ScaleFon>();
        Run(10);
        Assert.Single(borders.b, b => b.activeSelf);
        // Bounce with force 10 and a contact at (1, 0) pushes the ball by −10 and the other body
        // by +10 along x.
        ball.SendMessage("OnCollisionEnter2D", new Collision2D(other.gameObject, new Vector2(1, 0)));
        Assert.Equal(-10, ball.GetComponent<Rigidbody2D>().totalForce.x, 3);
        Assert.Equal(10, other.totalForce.x, 3);
        // x = 3 is halfway between T1 at 4 and T2 at 2.
        Assert.Equal(new Vector3(3, 0, -3), follow.cam.transform.position);
        Assert.Equal(-3, background.sortingOrder);
        // The camera's orthographicSize of 5 gives a view 10 high and 10 × 1920 / 1080 ≈ 17.78
        // wide. Over a sprite 2 units across, that is a scale of about 8.89 by 5.
        Assert.Equal(new Vector3(10f / 1080 * 1920 / 2, 5, 1), background.transform.localScale);
    }

    static InvModeUIMenu Endless()
    {
        MainCamera();
        InvModeUIMenu ui = Scene.Make<InvModeUIMenu>();
        ui.Boosters = Objects(6);
        ui.Weapons = Objects(11);
        Scene.Make<CountDownInvMode>().Joy = Joysticks();
        SpawnerAIInvMode spawner = Scene.Make<SpawnerAIInvMode>();
        // Fourteen enemy prefabs, Skin0 to Skin13, each tagged with its own name, so a spawned
        // enemy's tag shows which skin it got.
        spawner.Skins = Enumerable.Range(0, 14).Select(i => Host.Prefab(Enemy("Skin" + i)).transform).ToArray();
        foreach (Transform skin in spawner.Skins) skin.tag = skin.name;
        Player();
        return ui;
    }

    [Fact]
    public void EndlessModeCountsKillsBringsNewEnemiesAndKeepsTheBestScore()
    {
        // Skin 3 is the player's stored skin, and the kill loop asserts that no enemy carries it.
        // The knife and shield counts make weapon slot 1 and booster slot 0 show.
        PlayerPrefs.SetInt("Skin", 3);
        PlayerPrefs.SetInt("knife", 1);
        PlayerPrefs.SetInt("shield", 1);
        InvModeUIMenu ui = Endless();
        Run();
        Assert.Equal(new[] { 1 }, Enumerable.Range(0, 11).Where(i => ui.Weapons[i].activeSelf));
        Assert.Equal(new[] { 0 }, Enumerable.Range(0, 6).Where(i => ui.Boosters[i].activeSelf));
        Assert.True(ui.StartPanel.activeSelf);
        ui.CloseToStart1();
        Seconds(4.2f);
        Assert.True(CountDownInvMode.Fight);
        for (int kill = 1; kill <= 3; kill++)
        {
            GameObject enemy = GameObject.Find("Enemy");
            Assert.NotEqual("Skin3", enemy.tag);
            enemy.GetComponent<EnemyHealth>().Health = 0;
            // Each kill is counted and the dead enemy is renamed EnemyDead, so the next round's
            // Find("Enemy") returns the newly spawned one.
            Run(2);
            Assert.Equal(kill, InvModeUIMenu.CountAIDes);
            Assert.Equal("EnemyDead", enemy.name);
        }
        Assert.Equal("3", ui.CountAIText.text);
        PlayerHealth.Health = 0;
        Run();
        Assert.True(ui.PanelLose.activeSelf);
        Assert.Equal("(Score:3)", ui.CountAIText22.text);
        Assert.Equal(3, PlayerPrefs.GetInt("InvScore"));
        Host.BuildScene = name => ui = Endless();
        ui.Restart();
        Run(2);
        Assert.Equal("InvMode", Application.loadedLevelName);
        ui.CloseToStart1();
        Seconds(4.2f);
        // Back from the endless mode's lose panel leads to level 2.
        LoseAndGoBack(ui.BackToMenu, 2);
    }

    [Fact]
    public void TwoPlayersFightWithTheirSkinsControlsAndClockToAWinner()
    {
        PlayerPrefs.SetInt("P2", 1);
        Spawn(2);
        InvUIMenu ui = Scene.Make<InvUIMenu>();
        ui.myLvl = 3;
        Scene.Make<CountDownInv>().Joy = Joysticks();
        Image bar2 = Scene.Make<Image>("P2Bar");
        bar2.gameObject.AddComponent<P2Health>();
        Run(2);
        GameObject p1 = GameObject.Find("P1"), p2 = GameObject.Find("P2");
        Assert.True(p1.GetComponent<P1>().enabled && p2.GetComponent<P2>().enabled);
        Assert.False(p1.GetComponent<move>().enabled || p1.GetComponent<P2>().enabled || p2.GetComponent<P1>().enabled);
        Assert.Equal(new Color(0, 255, 0), p1.transform.Find("P1Head").GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.white, p2.transform.Find("P2Head").GetComponent<SpriteRenderer>().color);
        ui.CloseToStart();
        Seconds(5.7f);
        Assert.True(CountDownInv.Fight);
        Assert.Equal("1", ui.TimeText.text);
        // Horizontal drives the first fighter and Horizontal2 the second; one frame pushes each
        // head 20 in its own direction.
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        CrossPlatformInputManager.SetAxis("Horizontal2", -1);
        Run();
        Assert.Equal(20, p1.transform.Find("P1Head").GetComponent<Rigidbody2D>().totalForce.x, 3);
        Assert.Equal(-20, p2.transform.Find("P2Head").GetComponent<Rigidbody2D>().totalForce.x, 3);
        P2.Health = 40;
        Run();
        // Health 40 fills the bar to 0.4, which is health over 100.
        Assert.Equal(0.4f, bar2.fillAmount, 3);
        P2.Health = 0;
        Run();
        Assert.True(ui.PanelWin.activeSelf);
        Assert.Equal("P1", ui.P1P2.text);
        Assert.False(p2.transform.Find("Leg_d_l").GetComponent<HingeJoint2D>().enabled);
        ui.Pause();
        // Pause stops time outright with 0, unlike the lose panel's 0.1.
        Assert.Equal(0, Time.timeScale);
        ui.Restart();
        Run(2);
        Assert.Equal("2P", Application.loadedLevelName);
    }

    [Fact]
    public void OnlineMatchRunsItsClockAndAIAndPaysTheWinner()
    {
        Host.Open("Multiplayer");
        PlayerPrefs.SetString("MyName", "Me");
        MPModeUI ui = Scene.Make<MPModeUI>();
        ui.Names = Enumerable.Range(0, 120).Select(i => "Bot" + i).ToArray();
        Scene.Make<MPCountDown>().Joy = Joysticks();
        Spawn(16);
        Run(2);
        // Which side the local player takes follows Spawner.PlayerCount after spawning. The stored
        // name goes on that side and the bot name picked by NameCount on the other.
        bool first = Spawner.PlayerCount == 0;
        Assert.Equal("Me", first ? ui.Name1.text : ui.Name2.text);
        Assert.Equal("Bot" + ui.NameCount, first ? ui.Name2.text : ui.Name1.text);
        string rival = first ? "P2" : "P1";
        Rigidbody2D rivalHead = GameObject.Find(rival).transform.Find(rival + "Head").GetComponent<Rigidbody2D>();
        // For 4 seconds after ready the rival head gets no push. By 5.5 seconds the clock shows 1,
        // and after Continue the rival pushes left when the player is first and right otherwise.
        ui.PanelReadyF();
        Seconds(4);
        Assert.Equal(0, rivalHead.totalForce.x);
        Seconds(1.5f);
        Assert.Equal("1", ui.TimeText.text);
        ui.PauseBTN();
        Seconds(1);
        Assert.Equal("1", ui.TimeText.text);
        ui.Continue();
        Assert.True(first ? rivalHead.totalForce.x < 0 : rivalHead.totalForce.x > 0);
        // With the player to the left and below, steering round "Ships" ahead pushes up and left.
        GameObject.Find(first ? "P1Head" : "P2Head").transform.position = new Vector3(0, -2, 0);
        rivalHead.position = new Vector2(6, 0);
        Go("Ships").transform.position = rivalHead.position + new Vector2(0, 3);
        GameObject.Find("Ships").AddComponent<Collider2D>();
        Run();
        Assert.True(rivalHead.totalForce.y > 0);
        // Killing whichever side is the rival wins the match, shows the local player as winner and
        // pays 1000.
        if (first) P2.Health = 0; else P1.Health = 0;
        Run();
        Assert.True(ui.PanelWin.activeSelf && ui.WinM.gameObject.activeSelf);
        Assert.Equal("Me", ui.Winer.text);
        Assert.Equal(1000, Money);
        ui.PauseBTN();
        // With the game paused and the network unreachable, one frame sends the game to level 1 at
        // normal speed.
        Application.internetReachability = NetworkReachability.NotReachable;
        Run();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    static BonusMenu Bonus()
    {
        MainCamera();
        BonusMenu bonus = Scene.Make<BonusMenu>();
        bonus.timer = 10;
        bonus.mySet = 1;
        bonus.myLevel = 5;
        bonus.nextLVL = "Level2";
        Scene.Make<CountDounBonus>().Joy = Joysticks();
        return bonus;
    }

    [Fact]
    public void BonusRoundPaysThreeCoinsAHitStartingFromNone()
    {
        // CoinWin starts at 9 and reads 0 after a hit made before the countdown ends, so the round
        // resets it and early hits pay nothing.
        BonusMenu.CoinWin = 9;
        Appodeal.initialize("", Appodeal.REWARDED_VIDEO);
        BonusMenu bonus = Bonus();
        GameObject dummy = Go("Dummy");
        dummy.AddComponent<Rigidbody2D>();
        DamagedBonus damaged = dummy.AddComponent<DamagedBonus>();
        damaged.force = 50;
        Rigidbody2D body = Go("Body", "PlayerBody", x: 1).AddComponent<Rigidbody2D>();
        Run();
        Assert.True(bonus.StartPanel.activeSelf);
        bonus.CloseToStart1();
        bonus.CloseToStart2();
        Hit(damaged, body.gameObject, "OnCollisionEnter2D");
        Assert.Equal(0, BonusMenu.CoinWin);
        Seconds(4.2f);
        Assert.True(CountDounBonus.Fight);
        Hit(damaged, body.gameObject, "OnCollisionEnter2D");
        Assert.True(kick.isKick);
        // The dummy's force of 50 goes to the body it hits, and the hit raises kick.isKick.
        Assert.Equal(50, body.totalForce.x, 3);
        // With timer 10, the money panel is still shut 9.5 seconds after the countdown and open by
        // 10.1.
        Seconds(9.5f);
        Assert.False(bonus.PanelMoney.activeSelf);
        Seconds(0.6f);
        Assert.True(bonus.PanelMoney.activeSelf);
        // One hit paid 3 coins, and 3 is stored under "15", which is mySet followed by myLevel.
        Assert.Equal("3", bonus.TextMoneyWin.text);
        Assert.Equal(3, PlayerPrefs.GetInt("15"));
        bonus.X2MoneyWin();
        Assert.True(bonus.PanelWin.activeSelf);
        bonus.NextWin();
        Run();
        // The doubled reward: 2 × 3 = 6.
        Assert.Equal(6, Money);
        Assert.Equal("Level2", Application.loadedLevelName);
        Host.BuildScene = name => bonus = Bonus();
        Host.Open("Bonus");
        Seconds(4.2f);
        // Reopening Bonus through the builder shows the start panel again, and the fight does not
        // start until it is closed.
        Assert.True(bonus.StartPanel.activeSelf);
        Assert.False(CountDounBonus.Fight);
    }

    [Fact]
    public void HitEffectsPlayFadeAndFollowTheSettings()
    {
        GameObject blood = Go("Blood");
        blood.AddComponent<Blood>();
        GameObject text = Go("KickText");
        text.AddComponent<SpriteRenderer>();
        text.AddComponent<KickTextDes>();
        GameObject hit = Go("Kick");
        hit.AddComponent<AudioSource>();
        kick k = hit.AddComponent<kick>();
        k.Blood = Host.Prefab(blood);
        k.KickText = Host.Prefab(text);
        GameObject countdown = Go("321");
        countdown.AddComponent<AudioSource>();
        SOUND321 beep = countdown.AddComponent<SOUND321>();
        Run();
        // The effect scripts react to these static flags: one frame plays both sounds, spawns
        // blood and text clones, and clears isKick.
        kick.isKick = true;
        UIPlayMode.isStart = true;
        Run();
        Assert.True(k.aud.isPlaying && beep.aud.isPlaying);
        Assert.False(kick.isKick);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Assert.NotNull(GameObject.Find("KickText(Clone)"));
        // timeScale 0 pauses the countdown beep; back at 1, it plays again.
        Time.timeScale = 0;
        Run();
        Assert.False(beep.aud.isPlaying);
        Time.timeScale = 1;
        Seconds(1.5f);
        Assert.True(beep.aud.isPlaying);
        // The blood copy is gone after 1.5 seconds, while the kick text lasts until some 40 frames
        // later.
        Assert.Null(GameObject.Find("Blood(Clone)"));
        Assert.NotNull(GameObject.Find("KickText(Clone)"));
        Run(40);
        Assert.Null(GameObject.Find("KickText(Clone)"));

        // SFX and PRT set to 1 keep the kick sound and the blood off, while a new kick text still
        // appears.
        PlayerPrefs.SetInt("SFX", 1);
        PlayerPrefs.SetInt("PRT", 1);
        k.aud.Stop();
        kick.isKick = true;
        Run();
        Assert.False(k.aud.isPlaying);
        Assert.Null(GameObject.Find("Blood(Clone)"));
        Assert.NotNull(GameObject.Find("KickText(Clone)"));
    }
}
