/*
 * Exercises the per-object level scripts one at a time, each in level 10, built by a lambda that
 * adds the objects the script looks up. In the builder, Add creates a named object, Names lists
 * further names the script expects, and Prop attaches the script under test, with an optional
 * action run on click. Tests then give items with Play.Give, apply them with Play.Use and click
 * objects. They call Play.Finish before reading the outcome from Play.Won, Play.Lost or which
 * named objects exist. Many tests build the level twice to cover both a winning and a losing path.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The level scripts whose level is not named, each on level 10, whose Scene.Start needs no objects.</summary>
public class ScriptTests
{
    static GameObject Find(string name) => Play.Find(name);
    /// <summary>
    /// Every script test shares level 10; the builder fills the scene before the level starts.
    /// </summary>
    static void Level(System.Action<Play.Panel> build) => Play.Level(10, build);

    /// <summary>
    /// Two boxes, each an AnHao under its own AnHao object, plus an Enter button wired to the first
    /// box's EnterBtn. Names such as XiShou_2 and MenWeiFire are the outcomes the test looks for.
    /// </summary>
    static void AnHaoPanel() => Level(p =>
    {
        p.Names("N95_1", "N95_2", "XiShou_1", "XiShou_2", "Think2", "DoorOpen", "XiaoHong2", "MenWeiFire");
        p.Add("AnHaoPanel");
        p.Add("Think1");
        p.Add("DoorClose");
        p.Add("XiaoHong");
        p.Add("MenWei");
        var anHao = p.Prop<AnHao>("Box1", null, p.Add("AnHao1").transform);
        p.Prop<AnHao>("Box2", null, p.Add("AnHao2").transform);
        Game.Btn("Enter", p.scene.transform, anHao.EnterBtn);
    });

    [Fact]
    public void AnHaoTheMaskAndTheSanitizerInTheirBoxesWin()
    {
        AnHaoPanel();
        Play.Give(102);
        Play.Give(114);
        // With the mask already in Box1, the sanitizer put into Box1 does not show XiShou_1, while
        // the sanitizer put into Box2 shows XiShou_2.
        Play.Use(102, Find("Box1"));
        Play.Use(114, Find("Box1"));
        Assert.Null(Find("XiShou_1"));
        Play.Use(114, Find("Box2"));
        Assert.NotNull(Find("XiShou_2"));
        Host.Click(Find("Enter"));
        Play.Finish();
        Assert.True(Play.Won);

        // Entering with both boxes untouched brings MenWeiFire and a loss.
        AnHaoPanel();
        Host.Click(Find("Enter"));
        Play.Finish();
        Assert.NotNull(Find("MenWeiFire"));
        Assert.True(Play.Lost);
    }

    /// <summary>
    /// Three pages, each with a CanvasGroup and a disabled Area collider, are handed to
    /// ChangePaplePos; Draw runs ChouJiang.Action when clicked.
    /// </summary>
    static void Lottery() => Level(p =>
    {
        p.Names("YiDeng", "Tip", "WeiZhongJiang");
        var pages = Enumerable.Range(0, 3).Select(i => p.Add("Page" + i)).ToArray();
        foreach (var page in pages)
        {
            page.AddComponent<CanvasGroup>();
            Game.Make<BoxCollider2D>("Area", page.transform).enabled = false;
        }
        p.Prop<ChangePaplePos>("Pos").gameObjects = pages;
        p.Prop<ChouJiang>("Draw", c => c.Action());
    });

    [Fact]
    public void ChangePaplePosMovesThePageAndChouJiangWinsOnlyOnTheFirst()
    {
        Lottery();
        var pos = Find("Pos").GetComponent<ChangePaplePos>();
        // Two moves right reach page 2. scene.num becomes 2, that page's collider is enabled, and
        // page 1 is faded to alpha 0.
        pos.Action("RightArea");
        pos.Action("RightArea");
        Assert.Equal(2, Play.UI.scene.num);
        Assert.True(pos.gameObjects[2].transform.GetComponentInChildren<BoxCollider2D>().enabled);
        Assert.Equal(0, pos.gameObjects[1].GetComponent<CanvasGroup>().alpha);
        // Drawing on page 2 shows Tip and loses.
        Host.Click(Find("Draw"));
        Play.Finish();
        Assert.NotNull(Find("Tip"));
        Assert.True(Play.Lost);
        // Once the level has ended, a move left no longer changes scene.num.
        pos.Action("LeftArea");
        Assert.Equal(2, Play.UI.scene.num);

        Lottery();
        // A fresh level, a left move and a draw end in a win that shows WeiZhongJiang.
        Find("Pos").GetComponent<ChangePaplePos>().Action("LeftArea");
        Host.Click(Find("Draw"));
        Play.Finish();
        Assert.NotNull(Find("WeiZhongJiang"));
        Assert.True(Play.Won);
    }

    [Fact]
    public void ChouTIGivesItsPropThenShowsItsOtherSide()
    {
        Level(p =>
        {
            // The key prop is a child of the drawer. The first click puts item 103 in the bag and
            // removes the key; the second click swaps the drawer for DrawerOpen.
            var drawer = p.Add<ChouTI>("Drawer");
            drawer.showObj = p.Add("DrawerOpen", false);
            p.Add<Prop>("Key", true, drawer.transform).id = 103;
        });
        Host.Click(Find("Drawer"));
        Assert.True(ItemPack.Instance.IsContainsItem(103));
        Assert.Null(Find("Key"));
        Host.Click(Find("Drawer"));
        Assert.NotNull(Find("DrawerOpen"));
        Assert.Null(Find("Drawer"));
    }

    [Fact]
    public void ConfigZhongTheRemoteUnlocksTheSlider()
    {
        Level(p =>
        {
            // The slider starts locked, and its value changes are routed to ChangValue, which
            // writes the percent text.
            var zhong = p.Prop<ConfigZhong>("Zhong");
            zhong.slider = p.Add<Slider>("Slider");
            zhong.slider.interactable = false;
            zhong.slider.onValueChanged.AddListener(v => zhong.ChangValue());
            zhong.Text = p.Add<Text>("Percent");
            zhong.handle = p.Add("Handle", false);
        });
        Play.Give(122);
        // Item 122 used on Zhong shows the handle and unlocks the slider.
        Play.Use(122, Find("Zhong"));
        Assert.NotNull(Find("Handle"));
        Assert.True(Find("Slider").GetComponent<Slider>().interactable);
        // A slider value of 0.37 reads as 37% and sets scene.num to 37.
        Find("Slider").GetComponent<Slider>().value = 0.37f;
        Assert.Equal("37%", Find("Percent").GetComponent<Text>().text);
        Assert.Equal(37, Play.UI.scene.num);
    }

    [Fact]
    public void DoorOpeningToTheGuardLoses()
    {
        Level(p =>
        {
            p.Names("MenWeiFire", "Think2");
            p.Add("MenWei");
            // Opening the door while MenWei is present shows Think2 and loses.
            p.Prop<Door>("Door", d => d.Action());
        });
        Host.Click(Find("Door"));
        Play.Finish();
        Assert.NotNull(Find("Think2"));
        Assert.True(Play.Lost);
    }

    static void Suit() => Level(p =>
    {
        p.Names("PaperLight", "Cloth2", "WhiteLight");
        p.Prop<FangHuFu>("Suit");
    });

    [Fact]
    public void FangHuFuThePaperLampWinsAndTheWhiteOneLoses()
    {
        Suit();
        // The two lamp ids from SpeakID decide the outcome on the same suit: the first wins and
        // the second loses.
        Play.Give((int)SpeakID.获得纸灯);
        Play.Use((int)SpeakID.获得纸灯, Find("Suit"));
        Play.Finish();
        Assert.True(Play.Won);

        Suit();
        Play.Give((int)SpeakID.获得白灯);
        Play.Use((int)SpeakID.获得白灯, Find("Suit"));
        Play.Finish();
        Assert.True(Play.Lost);
    }

    [Fact]
    public void HuShiOpensTheQuizWhoseMarksDecide()
    {
        Level(p =>
        {
            p.Names("Five2", "Think", "Think2", "Think3", "faile", "success");
            // Using the item on the nurse opens the inactive JingCaiPanel after about a second;
            // its four Quan objects are the marks.
            p.Prop<HuShi>("Nurse");
            var quiz = p.Prop<JingCaiPanel>("JingCaiPanel");
            quiz.gameObject.SetActive(false);
            quiz.QuanArray = Enumerable.Range(1, 4).Select(i => p.Add("Quan" + i, false)).ToArray();
        });
        Play.Give((int)SpeakID.摸过蘑菇手机);
        Play.Use((int)SpeakID.摸过蘑菇手机, Find("Nurse"));
        Host.Run(1.1f);
        var quiz = Find("JingCaiPanel").GetComponent<JingCaiPanel>();
        // Marks 1, 2, 2 and 3 followed by Enter form a passing answer: Think3 and success show,
        // and faile does not.
        quiz.Action(1);
        quiz.Action(2);
        quiz.Action(2);
        quiz.Action(3);
        quiz.Enter();
        Assert.NotNull(Find("Think3"));
        Assert.NotNull(Find("success"));
        Assert.Null(Find("faile"));
    }

    static void Rubbish() => Level(p =>
    {
        p.Names("XiaoHong2", "Su3");
        p.Add("XiaoHong");
        p.Add("Su2");
        p.Add("XiaoHongEnd");
        // LaJi resolves by item: 118 shows Su3 and wins, while 102 loses.
        p.Prop<LaJi>("LaJi");
    });

    [Fact]
    public void LaJiABaggedMaskWinsAndABareOneLoses()
    {
        Rubbish();
        Play.Give(118);
        Play.Use(118, Find("LaJi"));
        Play.Finish();
        Assert.NotNull(Find("Su3"));
        Assert.True(Play.Won);

        Rubbish();
        Play.Give(102);
        Play.Use(102, Find("LaJi"));
        Play.Finish();
        Assert.True(Play.Lost);
    }

    [Fact]
    public void LaoShuTheTrapCatchesTheRatAndTheSickRatLoses()
    {
        Level(p =>
        {
            p.Names("LaoShu2", "LaoShu3", "LaoShu5", "XiaoHong2", "XiaoHong2MoGu");
            p.Add("XiaoHong");
            p.Add("XiaoHong2End");
            p.Prop<LaoShu>("LaoShu1");
            // LaoShu4 starts inactive and carries Prop 120. After item 119 is used on LaoShu1 and
            // 1.1 s pass, using 120 on it removes it and leaves one 120 in the bag.
            var rat = p.Prop<LaoShu>("LaoShu4");
            rat.gameObject.SetActive(false);
            rat.gameObject.AddComponent<Prop>().id = 120;
            // The sick rat runs ActionMaoGuShu on click, which shows XiaoHong2MoGu and loses.
            p.Prop<LaoShu>("Sick", r => r.ActionMaoGuShu());
        });
        Play.Give(119);
        Play.Use(119, Find("LaoShu1"));
        Host.Run(1.1f);
        Play.Give(120);
        Play.Use(120, Find("LaoShu4"));
        Assert.Null(Find("LaoShu4"));
        Assert.Equal(1, ItemPack.Instance.HaveItemNum(120));
        Host.Click(Find("Sick"));
        Play.Finish();
        Assert.NotNull(Find("XiaoHong2MoGu"));
        Assert.True(Play.Lost);
    }

    [Fact]
    public void LightJuGivesTheChosenLamp()
    {
        Level(p =>
        {
            // Both lamps exist as inactive props carrying their SpeakID item ids.
            p.Add<Prop>("Paper", false).id = (int)SpeakID.获得纸灯;
            p.Add<Prop>("White", false).id = (int)SpeakID.获得白灯;
            p.Prop<LightJu>("Lamps");
        });
        Play.Give((int)SpeakID.拿白灯);
        // The item used here picks the White prop, whose id ends up in the bag, and the lamp stand
        // is removed.
        Play.Use((int)SpeakID.拿白灯, Find("Lamps"));
        Assert.Null(Find("Lamps"));
        Assert.True(ItemPack.Instance.IsContainsItem((int)SpeakID.获得白灯));
    }

    [Fact]
    public void MoGuAlcoholClearsTheMushroomAndComesBack()
    {
        Level(p =>
        {
            p.Add("JiuJingPen", false);
            var moGu = p.Add<MoGu>("MoGu");
            Game.Make<BoxCollider2D>("Area", moGu.transform);
        });
        Play.Give(105);
        // Alcohol 105 on the mushroom shows the spray. After 0.6 s both the mushroom and the spray
        // are gone, and 105 is still in the bag.
        Play.Use(105, Find("MoGu"));
        Assert.NotNull(Find("JiuJingPen"));
        Host.Run(0.6f);
        Assert.Null(Find("MoGu"));
        Assert.Null(Find("JiuJingPen"));
        Assert.True(ItemPack.Instance.IsContainsItem(105));
    }

    [Fact]
    public void MoGu1SprayingTheFireMushroomLosesAndOthersAreCleared()
    {
        Level(p =>
        {
            p.Names("JiuJingPen1", "JiuJingPen2", "Boom");
            p.Add<Prop>("JiuJing", false).id = 105;
            p.Prop<MoGu1>("MoGu");
            p.Prop<MoGu1>("MoGu2");
        });
        Play.Give(105);
        // Spraying MoGu2 clears it after about a second without ending the level; spraying MoGu
        // afterwards shows Boom and loses.
        Play.Use(105, Find("MoGu2"));
        Host.Run(1.1f);
        Assert.Null(Find("MoGu2"));
        Assert.True(Play.UI.isGameStart);
        Play.Use(105, Find("MoGu"));
        Play.Finish();
        Assert.NotNull(Find("Boom"));
        Assert.True(Play.Lost);
    }

    [Fact]
    public void N95TheClipFreesTheMaskAndTakingItBareLoses()
    {
        Level(p =>
        {
            p.Names("Jia1", "Jia2", "JiuJingPen", "N952", "XiaoHongTake");
            p.Add("XiaoHong");
            // The N95 object also carries Prop 102, the mask item it gives.
            p.Prop<N95>("N95", n => n.Action()).gameObject.AddComponent<Prop>().id = 102;
        });
        Play.Give(115);
        Play.Use(115, Find("N95"));
        // Using clip 115 pauses play at once; after the 1.1 s sequence, mask 102 is in the bag.
        Assert.False(Play.UI.isGameStart);
        Host.Run(1.1f);
        Assert.True(ItemPack.Instance.IsContainsItem(102));
        // Clicking the mask after that keeps the level running.
        Host.Click(Find("N95"));
        Assert.True(Play.UI.isGameStart);

        Level(p =>
        {
            p.Names("JiuJingPen", "N952", "XiaoHongTake");
            p.Add("XiaoHong");
            p.Prop<N95>("N95", n => n.Action());
        });
        // Without the clip, clicking the mask shows XiaoHongTake and loses.
        Host.Click(Find("N95"));
        Play.Finish();
        Assert.NotNull(Find("XiaoHongTake"));
        Assert.True(Play.Lost);
    }

    static void Pages() => Level(p =>
    {
        p.Names("Seven", "Eight", "Think4", "DoorOpen", "XiaoHong3", "MenWeiFire", "Think");
        p.Add("HuiDaPanel");
        p.Add("Think3");
        p.Add("DoorClose");
        p.Add("XiaoHong");
        p.Add("MenWei");
        // Book takes item 124 and shows Eight; D runs Page.Action on click as the answer.
        p.Prop<Page>("Book");
        p.Prop<Page>("D", d => d.Action());
    });

    [Fact]
    public void PageAnswerDWithTheRightPageWins()
    {
        Pages();
        Play.Give(124);
        Play.Use(124, Find("Book"));
        Assert.NotNull(Find("Eight"));
        Host.Click(Find("D"));
        Play.Finish();
        Assert.True(Play.Won);

        Pages();
        // Answering D without the page brings MenWeiFire and a loss.
        Host.Click(Find("D"));
        Play.Finish();
        Assert.NotNull(Find("MenWeiFire"));
        Assert.True(Play.Lost);
    }

    [Fact]
    public void PhoneCallingWinsAndPikaLoses()
    {
        Level(p =>
        {
            p.Names("PhonePanel", "Phone3");
            p.Prop<Phone>("Phone", t => t.Action());
        });
        // Calling from the phone wins; in the second level, touching Pika shows XiaoHong2Dian and
        // loses.
        Host.Click(Find("Phone"));
        Play.Finish();
        Assert.True(Play.Won);

        Level(p =>
        {
            p.Names("XiaoHong2", "XiaoHong2Dian");
            p.Add("XiaoHong");
            p.Prop<Pika>("Pika", t => t.Action());
        });
        Host.Click(Find("Pika"));
        Play.Finish();
        Assert.NotNull(Find("XiaoHong2Dian"));
        Assert.True(Play.Lost);
    }

    [Fact]
    public void TiWenJiWithAMaskOnThePassWins()
    {
        Level(p =>
        {
            p.Names("XiaoHong2", "MenWeiTake", "DoorOpen");
            p.Add("XiaoHong");
            p.Add("MenWei");
            p.Add("Think");
            p.Add("DoorClose");
            p.Prop<TiWenJi>("TiWenJi");
        });
        Play.Give((int)SpeakID.获得口罩操作);
        // Using this SpeakID item on TiWenJi wins.
        Play.Use((int)SpeakID.获得口罩操作, Find("TiWenJi"));
        Play.Finish();
        Assert.True(Play.Won);
    }

    [Fact]
    public void SimpleAnimationStateChangeAndDragEventActOnlyWhileTheLevelRuns()
    {
        Level(p =>
        {
            // Mover moves its own transform to Target at local x 200, showing Shown and hiding
            // Hidden. Change swaps One for Two, and Bin is a DragEvent that takes a dropped item.
            var move = p.Add<SimpleAnimation>("Mover");
            move.moveTransform = move.transform;
            move.pos = p.Add("Target").transform;
            move.pos.localPosition = new Vector3(200, 0);
            move.showItems = new[] { p.Add("Shown", false) };
            move.hideItems = new[] { p.Add("Hidden") };
            move.showItemRay = move.hideItemRay = new GameObject[0];
            var change = p.Add<StateChange>("Change");
            change.showItem1 = p.Add("One");
            change.showItem2 = p.Add("Two", false);
            p.Add<DragEvent>("Bin");
        });
        Play.Give(110);
        // Dropping item 110 on Bin empties the bag.
        Play.Use(110, Find("Bin"));
        Assert.False(ItemPack.Instance.HaveItem());
        // While isGameStart is false, Move and Change do nothing, even after 1.1 s.
        Play.UI.isGameStart = false;
        Find("Mover").GetComponent<SimpleAnimation>().Move();
        Find("Change").GetComponent<StateChange>().Change();
        Host.Run(1.1f);
        Assert.Null(Find("Shown"));
        Assert.Null(Find("Two"));
        // Once the level runs again, the same calls move the object, swap the items and toggle
        // them as set up.
        Play.UI.isGameStart = true;
        Find("Mover").GetComponent<SimpleAnimation>().Move();
        Find("Change").GetComponent<StateChange>().Change();
        Host.Run(1.1f);
        Assert.Equal(200, Find("Mover").transform.localPosition.x, 1);
        Assert.NotNull(Find("Shown"));
        Assert.Null(Find("Hidden"));
        Assert.NotNull(Find("Two"));
        // Fade removes the Target object within about a second.
        Find("Mover").GetComponent<SimpleAnimation>().Fade();
        Host.Run(1.1f);
        Assert.Null(Find("Target"));
    }
}
