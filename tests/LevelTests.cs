/*
 * Plays levels 2 to 19 through their winning and losing paths. Each helper builds the objects a
 * level's scripts look up by name, many of them hidden through Panel.Names, and wires props and
 * the Think bubble. Each test then drives the level with clicks, item drags and simulated time.
 * Play.Finish then runs frames until Success or Failed is found. Several tests rebuild the same
 * level two or three times, because each Play.Level call starts a fresh game with wiped prefs, so
 * one run's state never leaks into the next.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Levels 1–20 by the level their scripts or Scene.Start name; level 1 is GuideTests.</summary>
public class LevelTests
{
    /// <summary>
    /// Shorthand for Play.Find, used by every assertion below.
    /// </summary>
    static GameObject Find(string name) => Play.Find(name);

    /// <summary>
    /// Adds a SimpleDrag named Wear followed by the id. Its single show and hide objects are looked
    /// up by name in the panel, so both must be added earlier, or First throws.
    /// </summary>
    static SimpleDrag Wear(Play.Panel p, int id, string show, string hide)
    {
        var drag = p.Add<SimpleDrag>("Wear" + id);
        drag.id = id;
        drag.showItem = new[] { p.objects.First(o => o.name == show) };
        drag.hideItem = new[] { p.objects.First(o => o.name == hide) };
        // Both raycast lists share one empty array. That is enough because nothing is ever added
        // to them.
        drag.showRaycast = drag.hideRaycast = new GameObject[0];
        return drag;
    }

    /// <summary>
    /// Only the masked build adds the Wear101 target, so only that run can put item 101 on.
    /// </summary>
    static void Level2(bool mask) => Play.Level(2, p =>
    {
        p.Names("XiaoHongDai", "XiaoHongMoGu", "DoorOpen");
        p.Add("XiaoHong");
        p.Add("XiaoHongEnd").transform.localPosition = new Vector3(300, 0);
        p.Add("MoGu");
        p.Think();
        // The door's tap reaches DoorS2.Action through the EventTrigger that Panel.Prop adds.
        p.Prop<DoorS2>("Door", d => d.Action());
        if (mask) Wear(p, 101, "XiaoHongDai", "XiaoHong");
    });

    [Fact]
    public void Level2TheDoorOpensSafelyOnlyWithTheMaskOn()
    {
        Level2(false);
        // Moving right brings up Think. While it shows, the door click must not produce DoorOpen.
        Host.Click(Find("RightBtn"));
        Assert.NotNull(Find("Think"));
        Host.Click(Find("Door"));
        Assert.Null(Find("DoorOpen"));
        // With Think closed, the second door click goes through. Without the mask, this run ends
        // on XiaoHongMoGu and Failed.
        Host.Click(Find("Think"));
        Host.Click(Find("Door"));
        Play.Finish();
        Assert.NotNull(Find("XiaoHongMoGu"));
        Assert.True(Play.Lost);

        Level2(true);
        // Item 101 is dragged onto Wear101 before the door. The win must also write the key
        // Constant.Complete followed by 2.
        Play.Give(101);
        Play.Use(101, Find("Wear101"));
        Host.Click(Find("Door"));
        Play.Finish();
        Assert.True(Play.Won);
        Assert.True(PlayerPrefs.HasKey(Constant.Complete + 2));
    }

    /// <summary>
    /// Builds two SimpleResult answers: Right with IsSuccess true and Wrong with false. Each also
    /// gets a Prop and a Cha template.
    /// </summary>
    static void Level3() => Play.Level(3, p =>
    {
        p.Think();
        foreach (var right in new[] { true, false })
        {
            var answer = p.Add<SimpleResult>(right ? "Right" : "Wrong");
            answer.gameObject.AddComponent<Prop>();
            answer.IsSuccess = right;
            answer.achievement = "tip";
            // The tests look for Cha(Clone), the name Unity gives a copy instantiated from this
            // template.
            answer.cha = Host.Prefab(Game.Make("Cha"));
            answer.showArray = answer.hideArray = new GameObject[0];
        }
    });

    [Fact]
    public void Level3TheRightAnswerWinsAndTheWrongOneIsCrossed()
    {
        Level3();
        // After Right, a click on Wrong is expected to change nothing: no cross appears and the
        // level is won.
        Host.Click(Find("Right"));
        Host.Click(Find("Wrong"));
        Assert.Null(Find("Cha(Clone)"));
        Play.Finish();
        Assert.True(Play.Won);

        Level3();
        // Wrong shows the cross first. A later Right after Think closes still loses, and the
        // completion key is never written.
        Host.Click(Find("Wrong"));
        Assert.NotNull(Find("Cha(Clone)"));
        Host.Click(Find("Think"));
        Host.Click(Find("Right"));
        Assert.False(PlayerPrefs.HasKey(Constant.Complete + 3));
        Play.Finish();
        Assert.True(Play.Lost);
    }

    [Fact]
    public void Level4OpeningTheWindowWins()
    {
        Play.Level(4, p =>
        {
            p.Think();
            p.Add("WindowsClose");
            p.Add("WindowsOpen", false);
            p.Add<Animator>("AllMoGu").enabled = false;
            // AllMoGu's animator starts disabled so the test can see the window click switch it
            // on.
            p.Prop<WindowsS4>("Windows", w => w.Action());
        });
        Assert.NotNull(Find("Think"));
        Host.Click(Find("Windows"));
        // Opening the window is expected to stop WindowsClose taking raycasts and to start the
        // AllMoGu animator.
        Assert.False(Find("WindowsClose").GetComponent<CanvasGroup>().blocksRaycasts);
        Assert.True(Find("AllMoGu").GetComponent<Animator>().enabled);
        // After 3.1 seconds, the game tip is expected to hold the given phrase.
        Host.Run(3.1f);
        Assert.Contains("开窗通风", Find("GameTip").GetComponent<GameTip>().content.text);
        Play.Finish();
        Assert.True(Play.Won);
    }

    [Fact]
    public void Level6TheWipeFailsAndOtherItemsAreKept()
    {
        Play.Level(6, p =>
        {
            p.Prop<XiaoHongS6>("XiaoHong");
            p.Add("MenWei");
            p.Add("MenWeiFire", false);
        });
        // Item 101 dropped on XiaoHong is expected to be refused and kept. The SpeakID item
        // instead shows MenWeiFire and loses, with no AchievementText on the Failed panel.
        Play.Give(101);
        Play.Give((int)SpeakID.获得消毒巾);
        Play.Use(101, Find("XiaoHong"));
        Assert.True(ItemPack.Instance.IsContainsItem(101));
        Play.Use((int)SpeakID.获得消毒巾, Find("XiaoHong"));
        Assert.NotNull(Find("MenWeiFire"));
        Play.Finish();
        Assert.True(Play.Lost);
        Assert.Null(Find("AchievementText"));
    }

    /// <summary>
    /// Level 8 uses Think2 as its bubble. CakeBtn, XiShouTai and XiaoHong are the props its three
    /// runs act on.
    /// </summary>
    static void Level8() => Play.Level(8, p =>
    {
        p.Think("Think2");
        p.Names("PaoMo", "XiaoHong2", "XiShouTaiOpen", "XiaoHong3", "Cake", "MoGu1", "MoGu2", "XiaoHongMoGu", "XiaoHong4");
        p.Prop<XiaoHongS8>("XiaoHong");
        p.Prop<XiShouTai>("XiShouTai", x => x.Action());
        p.Prop<Cake>("CakeBtn", c => c.Action());
    });

    [Fact]
    public void Level8WashingWithDilutedDisinfectantBeforeTheCakeWins()
    {
        Level8();
        // Run 1 starts MoGu2's fade and waits 1.1 seconds. The first cake click, with Think2 still
        // up, shows no Cake. After Think2 closes, eating without washing loses, with MoGu2 fully
        // opaque.
        Find("CakeBtn").GetComponent<Cake>().FadeClose("MoGu2");
        Host.Run(1.1f);
        Host.Click(Find("CakeBtn"));
        Assert.Null(Find("Cake"));
        Host.Click(Find("Think2"));
        Host.Click(Find("CakeBtn"));
        Play.Finish();
        Assert.Equal(1, Find("MoGu2").GetComponent<Image>().color.a);
        Assert.NotNull(Find("XiaoHongMoGu"));
        Assert.True(Play.Lost);

        Level8();
        Host.Click(Find("Think2"));
        // Run 2: the sink stays shut until this item is used on XiaoHong. Opening it, then waiting
        // 2.1 seconds before the cake, ends on XiaoHong4 and Success.
        Play.Give((int)SpeakID.使用84消毒液);
        Host.Click(Find("XiShouTai"));
        Assert.Null(Find("XiShouTaiOpen"));
        Play.Use((int)SpeakID.使用84消毒液, Find("XiaoHong"));
        Host.Click(Find("XiShouTai"));
        Host.Run(2.1f);
        Host.Click(Find("CakeBtn"));
        Play.Finish();
        Assert.NotNull(Find("XiaoHong4"));
        Assert.True(Play.Won);

        Level8();
        Host.Click(Find("Think2"));
        // Run 3: using the other SpeakID item on XiaoHong loses without touching the sink or cake.
        Play.Give((int)SpeakID.获得84消毒液);
        Play.Use((int)SpeakID.获得84消毒液, Find("XiaoHong"));
        Play.Finish();
        Assert.True(Play.Lost);
    }

    static void Level9() => Play.Level(9, p =>
    {
        p.Think();
        p.Names("N95Break2", "MoGu2", "XiaoHongMoGu", "N95", "Zhi2", "LingShi2", "WindowsOpen", "XiaoHong2", "N952", "XiaoHongTake");
        p.Add("XiaoHong");
        p.Add("WindowsClose");
        p.Add<Animator>("MoGu").enabled = false;
        // Two bins share the LaJiS9 script, and each bin expects different items.
        p.Prop<LaJiS9>("YiYongLaJi");
        p.Prop<LaJiS9>("Laji");
        p.Prop<WindowsS9>("Windows", w => w.Action());
        p.Prop<N95>("Mask", n => n.ActionS9());
    });

    [Fact]
    public void Level9SortingTheRubbishAndOpeningTheWindowWins()
    {
        Level9();
        foreach (var id in new[] { SpeakID.取纸活, SpeakID.取口罩, SpeakID.取灵蕈 }) Play.Give((int)id);
        // The paper item dropped on YiYongLaJi must not show Zhi2, so the item is then sorted into
        // Laji. The mask goes to YiYongLaJi and the third item to Laji. Window and mask clicks
        // then win without XiaoHongTake.
        Play.Use((int)SpeakID.取纸活, Find("YiYongLaJi"));
        Assert.Null(Find("Zhi2"));
        Play.Use((int)SpeakID.取纸活, Find("Laji"));
        Play.Use((int)SpeakID.取口罩, Find("YiYongLaJi"));
        Play.Use((int)SpeakID.取灵蕈, Find("Laji"));
        Host.Click(Find("Windows"));
        Host.Click(Find("Mask"));
        Assert.Null(Find("XiaoHongTake"));
        Play.Finish();
        Assert.True(Play.Won);

        Level9();
        // Run 2: this item in YiYongLaJi loses with XiaoHongMoGu.
        Play.Give((int)SpeakID.取蘑菇拿到口罩);
        Play.Use((int)SpeakID.取蘑菇拿到口罩, Find("YiYongLaJi"));
        Play.Finish();
        Assert.NotNull(Find("XiaoHongMoGu"));
        Assert.True(Play.Lost);

        Level9();
        // Run 3: clicking the mask before anything else loses with XiaoHongTake shown.
        Host.Click(Find("Mask"));
        Play.Finish();
        Assert.NotNull(Find("XiaoHongTake"));
        Assert.True(Play.Lost);
    }

    /// <summary>
    /// obstacle names the object placed 300 below the background's origin. For MoGu, it is a
    /// Mushroom parent holding a MoGu child that carries the collider. Otherwise the object itself
    /// does.
    /// </summary>
    static void Level12(string obstacle) => Play.Level(12, p =>
    {
        p.Names("XiaoHongMoGu", "XiaoHong5");
        var xiaoHong = p.Add("XiaoHong");
        xiaoHong.transform.localPosition = new Vector3(0, 300);
        xiaoHong.AddComponent<CanvasGroup>();
        // Body carries XiaoHongS12 and a 100 by 100 BoxCollider2D inside XiaoHong, 300 above the
        // origin. The obstacle's box of the same size sits 300 below.
        var body = p.Add<XiaoHongS12>("Body", true, xiaoHong.transform);
        body.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(100, 100);
        foreach (var name in new[] { "XiaoHong2", "XiaoHong3", "XiaoHong4" }) p.Add(name).AddComponent<CanvasGroup>().alpha = 0;
        var thing = p.Add(obstacle == "MoGu" ? "Mushroom" : obstacle, true, p.scene.bg.transform);
        thing.transform.localPosition = new Vector3(0, -300);
        var box = obstacle == "MoGu" ? p.Add("MoGu", true, thing.transform) : thing;
        box.AddComponent<BoxCollider2D>().size = new Vector2(100, 100);
        // Start's button calls the scene's SceneS12, which the test expects to set isGameStart.
        p.Add("Start").AddComponent<Button>().onClick.AddListener(p.scene.SceneS12);
    });

    [Fact]
    public void Level12WalkingHomeWinsAndAMushroomOnTheWayLoses()
    {
        Level12("House");
        Assert.False(Play.UI.isGameStart);
        Host.Click(Find("Start"));
        Assert.True(Play.UI.isGameStart);
        Play.Finish();
        Assert.True(Play.Won);

        // With the mushroom in the way, Mushroom is gone by the end and the run is lost on
        // XiaoHongMoGu.
        Level12("MoGu");
        Host.Click(Find("Start"));
        Play.Finish();
        Assert.Null(Find("Mushroom"));
        Assert.NotNull(Find("XiaoHongMoGu"));
        Assert.True(Play.Lost);
    }

    [Fact]
    public void Level13ThePhoneCallWins()
    {
        Play.Level(13, p =>
        {
            p.Names("Phone2", "Phone2Panel", "Phone3");
            p.Prop<PhoneS13>("Phone");
        });
        // Item 121 on the phone is expected to stop the game (isGameStart false) before Finish
        // sees Success.
        Play.Give(121);
        Play.Use(121, Find("Phone"));
        Assert.False(Play.UI.isGameStart);
        Play.Finish();
        Assert.True(Play.Won);
    }

    static void Level15() => Play.Level(15, p =>
    {
        p.Names("FengShan", "MenWei3", "Xian", "MenWei2", "MenWei2Fire", "MenWei4", "MenWei4Fire", "ShouTao2", "ShouTao3",
            "MenWei5", "Think", "Think11", "DoorOpen", "XiaoHong3");
        p.Add("Cap");
        p.Add("ShouTao");
        p.Add("DoorClose");
        p.Add("XiaoHong");
        p.Prop<MenWei>("MenWei");
        p.Prop<TiWenJiS15>("TiWenJi", t => t.Action());
        // TiWenJi and TiWenJi2 use the same script type but are bound to Action and Action_2
        // respectively.
        p.Prop<TiWenJiS15>("TiWenJi2", t => t.Action_2());
    });

    [Fact]
    public void Level15TheThermometerWorksOnlyAfterTheGuardIsReady()
    {
        Level15();
        // Run 1: the thermometer used before the guard is ready ends on MenWei2Fire.
        Host.Click(Find("TiWenJi"));
        Play.Finish();
        Assert.NotNull(Find("MenWei2Fire"));
        Assert.True(Play.Lost);

        Level15();
        // Run 2: after item 123 goes on MenWei, an immediate TiWenJi2 tap must not show MenWei5.
        // After 2.6 seconds MenWei3 is up, and a second TiWenJi2 tap wins.
        Play.Give(123);
        Play.Use(123, Find("MenWei"));
        Host.Click(Find("TiWenJi2"));
        Assert.Null(Find("MenWei5"));
        Host.Run(2.6f);
        Assert.NotNull(Find("MenWei3"));
        Host.Click(Find("TiWenJi2"));
        Play.Finish();
        Assert.True(Play.Won);

        Level15();
        // Run 3: the guard is ready, but the TiWenJi tap still loses, with ShouTao3 and
        // MenWei4Fire.
        Play.Give(123);
        Play.Use(123, Find("MenWei"));
        Host.Run(2.6f);
        Host.Click(Find("TiWenJi"));
        Play.Finish();
        Assert.NotNull(Find("ShouTao3"));
        Assert.NotNull(Find("MenWei4Fire"));
        Assert.True(Play.Lost);
    }

    static void Level17() => Play.Level(17, p =>
    {
        p.Names("N952", "PenWuLan", "PenWuDanLan", "LanPen", "LanMask", "DanLanPen", "DanLaMask", "XiaoHong", "DoctorDown", "XiaoHong3Down");
        p.Add("N95");
        p.Think("Think3");
        // N953 starts inactive with its animator off. The win run expects the animator to be
        // running after the item 129 drop and 3.1 seconds.
        p.Add<Animator>("N953", false).enabled = false;
        p.Add("Doctor");
        var xiaoHong = p.Add("XiaoHong3");
        p.Add("Head", true, xiaoHong.transform);
        p.Add("Body", true, xiaoHong.transform);
        p.Prop<PenWuQiDanLan>("PenWuQi");
        p.Prop<MoGuS17>("MoGu");
        p.Prop<XiaoHongS17>("XiaoHongArea");
    });

    [Fact]
    public void Level17OnlyDilutedDisinfectantIsSafe()
    {
        Level17();
        // After 1.6 seconds N952 shows. Closing Think3 and then dropping 128 on MoGu brings
        // DoctorDown and loses.
        Play.Give(128);
        Host.Run(1.6f);
        Assert.NotNull(Find("N952"));
        Host.Click(Find("Think3"));
        Play.Use(128, Find("MoGu"));
        Play.Finish();
        Assert.NotNull(Find("DoctorDown"));
        Assert.True(Play.Lost);

        Level17();
        Host.Run(1.6f);
        Play.Give(108);
        Play.Give(109);
        // Dropping 108 while Think3 is still up leaves PenWuLan hidden. After Think3 closes,
        // merging 108 and 109 gives 127, which the sprayer takes and shows PenWuDanLan.
        Play.Use(108, Find("PenWuQi"));
        Assert.Null(Find("PenWuLan"));
        Host.Click(Find("Think3"));
        Play.Use(108, ItemPack.Instance.mergeItem.gameObject);
        Play.Use(109, ItemPack.Instance.mergeItem.gameObject);
        Play.Use(127, Find("PenWuQi"));
        Assert.NotNull(Find("PenWuDanLan"));
        Play.Give(129);
        Play.Use(129, Find("MoGu"));
        Host.Run(3.1f);
        Assert.True(Find("N953").GetComponent<Animator>().enabled);
        Play.Give(102);
        Play.Use(102, Find("XiaoHongArea"));
        Play.Finish();
        Assert.True(Play.Won);
    }

    static void Level18() => Play.Level(18, p =>
    {
        p.Think();
        p.Names("DoorOpen", "MenWei", "MenWeFire", "faile", "Think2", "WindowsOpen", "XiaoHongMoGu");
        p.Add("XiaoHong");
        p.Add("MoGu");
        // MoGu2 starts invisible with its animator off. objects.Last() is MoGu2, because adding a
        // CanvasGroup does not add to the panel list.
        p.Add<Animator>("MoGu2").gameObject.AddComponent<CanvasGroup>().alpha = 0;
        p.objects.Last().GetComponent<Animator>().enabled = false;
        p.Prop<DoorS18>("Door", d => d.Action());
        // Windows is parented to a Window object added just before it.
        p.Prop<WindowsS18>("Windows", w => w.Action(), p.Add("Window").transform);
        // Hide hides only XiaoHong. Its other three lists share one empty array.
        var hide = p.Add<SimpleClick>("Hide");
        hide.hideItems = new[] { p.objects.First(o => o.name == "XiaoHong") };
        hide.showItems = hide.hideRaycasts = hide.showRaycasts = new GameObject[0];
    });

    [Fact]
    public void Level18HidingBeforeOpeningTheDoorWins()
    {
        Level18();
        // Run 1: the door ignores clicks until Think closes. After 2.1 seconds, faile shows while
        // isGameStart is still true.
        Host.Click(Find("RightBtn"));
        Host.Click(Find("Door"));
        Assert.Null(Find("DoorOpen"));
        Host.Click(Find("Think"));
        Host.Click(Find("Door"));
        Host.Run(2.1f);
        Assert.NotNull(Find("faile"));
        Assert.True(Play.UI.isGameStart);

        Level18();
        // Run 2 hides XiaoHong before the door and wins. Run 3 opens the window and loses with
        // XiaoHongMoGu.
        Host.Click(Find("Hide"));
        Host.Click(Find("Door"));
        Play.Finish();
        Assert.True(Play.Won);

        Level18();
        Host.Click(Find("Windows"));
        Play.Finish();
        Assert.NotNull(Find("XiaoHongMoGu"));
        Assert.True(Play.Lost);
    }

    /// <summary>
    /// Builds level 19's shooter and returns its Player. hits tags each enemy's Body enemy or
    /// cloud. With enemy the count reaches 15/15 and wins. With cloud a mushroom reaches XiaoHong
    /// and the run loses.
    /// </summary>
    static Player Level19(bool hits) => Play.Level(19, p =>
    {
        p.Names("XiaoHong2", "XiaoHongMoGu2", "Black", "XiaoHong", "MoGu3", "XiaoHongMoGu");
        p.Add("LittlePanel").AddComponent<CanvasGroup>();
        p.Add("SpawnPoint").transform.localPosition = new Vector3(0, 800);
        p.Add("Down").transform.localPosition = new Vector3(0, -900);
        p.Prop<MoGuS19>("MoGu", m => m.Action()).gameObject.AddComponent<Animator>().enabled = false;
        p.scene.showText = p.Add<Text>("Count");
        var player = p.Add<Player>("Player");
        player.transform.localPosition = new Vector3(0, -800);
        // Bullets spawn at the player, 800 below the origin. Enemies spawn at Enemies, 800 above
        // it.
        player.ButtleSapwnPos = player.transform;
        player.enemySapwnPos = p.Add("Enemies").transform;
        player.enemySapwnPos.localPosition = new Vector3(0, 800);
        player.buttle = Host.Prefab(Game.Make("Buttle"));
        player.buttle.AddComponent<Buttle>();
        player.buttle.AddComponent<BoxCollider2D>().size = new Vector2(20, 20);
        player.enemy = Host.Prefab(Game.Make("Enemy"));
        player.enemy.AddComponent<Enemy>();
        player.enemy.AddComponent<Animator>();
        var body = Game.Make("Body", player.enemy.transform);
        body.tag = hits ? "enemy" : "cloud";
        // The enemy body is 1000 by 50, far wider than the 20 by 20 bullet.
        body.AddComponent<BoxCollider2D>().size = new Vector2(1000, 50);
    }).scene.GetObj("Player").GetComponent<Player>();

    [Fact]
    public void Level19FifteenHitsWinAndAMushroomThatGetsThroughLoses()
    {
        var player = Level19(true);
        // Holding Left for one second must move the player to a negative x. Releasing it stops the
        // movement before Finish.
        player.OnPointerDown("Left");
        Host.Run(1);
        Assert.True(player.transform.localPosition.x < 0);
        player.OnPointerUp("Left");
        Play.Finish();
        Assert.Equal("15/15", Play.UI.scene.showText.text);
        Assert.NotNull(Find("XiaoHong"));
        Assert.True(Play.Won);

        Level19(false);
        Play.Finish();
        Assert.NotNull(Find("XiaoHongMoGu"));
        Assert.True(Play.Lost);

        Level19(true);
        // Run 3: clicking MoGu loses with XiaoHongMoGu2 even though enemies can be hit.
        Host.Click(Find("MoGu"));
        Play.Finish();
        Assert.NotNull(Find("XiaoHongMoGu2"));
        Assert.True(Play.Lost);
    }
}
