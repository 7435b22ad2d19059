/*
 * Drives the game for the tests. Start wipes the prefs file, points Console into Log, and starts
 * the game. Level stores the current level, registers a builder for the level screen, loads it,
 * and clicks through the story. BuildScreen makes every object UIGameManager, ItemPack and the
 * panels hold. It makes 21 level panels, and only the chosen one gets objects, from a Panel that
 * the test fills. Give, Use and Finish then act on that screen through Host. Tests share the prefs
 * file and singletons, which is why the assembly disables parallel runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests' one helper: starts the game through the example's start-up, and builds the level screen
/// ("EscapeClass") as its scene holds it, with a level's panel made by the test.
/// </summary>
public static class Play
{
    /// <summary>
    /// One prefs file in the temp folder serves every test. Start deletes it unless fresh is false.
    /// </summary>
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests.playerprefs");
    /// <summary>
    /// Replaced on each Start by a new writer that all console output goes to.
    /// </summary>
    public static StringWriter Log;

    public static void Start(bool fresh = true)
    {
        if (fresh) File.Delete(prefs);
        Console.SetOut(Log = new StringWriter());
        // Registers a default screen for level 0, which matches no panel, so no level objects are
        // built.
        Host.Register(Constant.EscapeClassScene, () => BuildScreen(0, null));
        Game.Start(prefs);
    }

    public static GameObject Find(string name) => Host.Find(name);
    public static UIGameManager UI => UIGameManager.Instance;

    /// <summary>
    /// Opens the level screen on level n, with `build` making the panel it shows (`panel`: 21 on level 1's first
    /// run), and clicks the story panel that shows it.
    /// </summary>
    public static UIGameManager Level(int n, Action<Panel> build = null, LevelType type = LevelType.General, bool fresh = true, int panel = 0)
    {
        if (fresh) Start();
        // Any level but 1 sets Constant.Tutorial to 0.
        if (n != 1) PlayerPrefs.SetInt(Constant.Tutorial, 0);
        PlayerPrefs.SetInt(Constant.currentLevel, n);
        // This registration replaces the default one. The panel built is the panel argument when
        // it is positive, otherwise n; for example, 21 for level 1's first run.
        Host.Register(Constant.EscapeClassScene, () => BuildScreen(panel > 0 ? panel : n, p =>
        {
            p.scene.levelType = type;
            build?.Invoke(p);
        }));
        UnityEngine.SceneManagement.SceneManager.LoadScene(Constant.EscapeClassScene);
        // One step loads the scene, and 2.1 seconds passes the story's click delay. The test fails
        // here if the click is refused.
        Host.Step();
        Host.Run(2.1f);
        Assert.True(Host.Click(Find("StoryBg")));
        Host.Step();
        return UI;
    }

    /// <summary>A level's panel: objects are named as its scripts name them, each with an Image.</summary>
    public class Panel
    {
        public Scene scene;
        public readonly List<GameObject> objects = new List<GameObject>();

        public GameObject Add(string name, bool active = true, Transform parent = null)
        {
            // The parent defaults to the level scene's transform. Every object also gets an Image.
            var go = Game.Make<Image>(name, parent ?? scene.transform, active).gameObject;
            objects.Add(go);
            return go;
        }

        public T Add<T>(string name, bool active = true, Transform parent = null) where T : Component
            => Add(name, active, parent).AddComponent<T>();

        public void Names(params string[] names)
        {
            // Each name becomes an inactive object.
            foreach (var name in names) Add(name, false);
        }

        /// <summary>A prop whose EventTrigger calls `click` on a tap and registers it as the drop target on enter.</summary>
        public T Prop<T>(string name, Action<T> click = null, Transform parent = null) where T : BaseProp
        {
            var prop = Add<T>(name, true, parent);
            // PointerEnter is always wired, so dragging over the prop makes it the drop target. A
            // click is wired only when one is given.
            On(prop.gameObject, EventTriggerType.PointerEnter, prop.EnterAction);
            if (click != null) On(prop.gameObject, EventTriggerType.PointerClick, () => click(prop));
            return prop;
        }

        /// <summary>The thought bubble: a tap closes it through the scene.</summary>
        public GameObject Think(string name = "Think")
        {
            var think = Add(name, false);
            think.AddComponent<Button>().onClick.AddListener(() => scene.Close(think));
            return think;
        }
    }

    public static void On(GameObject go, EventTriggerType type, Action call)
    {
        var entry = new EventTrigger.Entry { eventID = type };
        entry.callback.AddListener(d => call());
        (go.GetComponent<EventTrigger>() ?? go.AddComponent<EventTrigger>()).triggers.Add(entry);
    }

    /// <summary>Puts a prop with that id into the pack, as a pick-up does.</summary>
    public static void Give(int id) => ItemPack.Instance.PutIn(new Prop { id = id }, false);

    /// <summary>Drags the first slot holding that id onto the target and releases it there.</summary>
    public static void Use(int id, GameObject target)
    {
        // With duplicate ids, the lowest slot is used. First throws if no slot holds the id.
        var slot = ItemPack.Instance.itemGrids.First(g => !g.isEmpty && g.GetProp().id == id);
        // Entering the target between press and release is what makes it the drop target.
        Host.Down(slot.gameObject);
        Host.Enter(target);
        Host.Up();
    }

    /// <summary>Loads a scene that the test builds.</summary>
    public static void Scene(string name, Action build)
    {
        Host.Register(name, build);
        UnityEngine.SceneManagement.SceneManager.LoadScene(name);
        // Two frames finish loading the scene that the test builds.
        Host.Step();
        Host.Step();
    }

    /// <summary>
    /// A level counts as won or lost when the Success or Failed panel can be found.
    /// </summary>
    public static bool Won => Find("Success") != null;
    public static bool Lost => Find("Failed") != null;

    /// <summary>Runs until the result panel shows (at most 30 seconds), entering a tip where one shows.</summary>
    public static void Finish()
    {
        // Runs frame by frame for up to 30 seconds of simulated time. Whenever a GameTip is found,
        // its Enter button is clicked.
        for (float t = 0; t < 30 && !Won && !Lost; t += Host.FrameTime)
        {
            Host.Step();
            var tip = Find("GameTip");
            if (tip != null) Host.Click(tip.GetComponent<GameTip>().enter.gameObject);
        }
    }

    public static void BuildScreen(int level, Action<Panel> build)
    {
        var ui = Game.Make<UIGameManager>("EscapeClass");
        var t = ui.transform;
        ui.gameObject.AddComponent<CanvasScaler>();
        ui.otherCanvas = Game.Make<CanvasScaler>("OtherCanvas");
        ui.tipPanel = Game.Make<Image>("TipPanel", t, false).gameObject;
        ui.tipPanel.AddComponent<TipPanel>().itemImage = Game.Make<Image>("ItemImage", ui.tipPanel.transform);

        var pack = Game.Make<ItemPack>("ItemPack", t, false);
        ui.ItemPack = pack.gameObject;
        // Four pack slots, Grid1 to Grid4, plus MergeGrid, each with an inactive Icon.
        pack.itemGrids = Enumerable.Range(1, 4).Select(i => Slot<ItemGrid>("Grid" + i, pack.transform)).ToArray();
        pack.mergeItem = Slot<MergeItemGrid>("MergeGrid", pack.transform);
        pack.DragTrans = Game.Make("DragTrans", t).transform;
        pack.tip = Game.Make<Image>("PackTip", t, false).gameObject;

        // 21 panels, Level1 to Level21, each with three screen positions 1080 apart. Only the
        // panel whose number equals level gets the test's objects.
        ui.gamePanelArray = Enumerable.Range(1, 21).Select(i =>
        {
            var scene = Game.Make<Scene>("Level" + i, t, false);
            scene.bg = Game.Make<Image>("Bg", scene.transform).gameObject;
            scene.movePos = new[] { Vector3.zero, new Vector3(-1080, 0), new Vector3(-2160, 0) };
            if (i == level)
            {
                var panel = new Panel { scene = scene };
                build?.Invoke(panel);
                scene.gameObjects = panel.objects.ToArray();
            }
            return scene.gameObject;
        }).ToArray();
        ui.leftBtn = Game.Btn("LeftBtn", t, ui.OnLeft).gameObject;
        ui.rightBtn = Game.Btn("RightBtn", t, ui.OnRight).gameObject;
        ui.levelText = Game.Label("LevelText", t);
        ui.text = Game.Label("Text", t);

        var story = Game.Make<JuQingPanel>("LoadPanel", t, false);
        ui.loadPanel = story.gameObject;
        story.content = Game.Label("StoryText", story.transform);
        story.tip = Game.Make("StoryTip", story.transform, false);
        story.bg = Game.Btn("StoryBg", story.transform, story.Click).GetComponent<Image>();
        // StoryBg starts with raycastTarget off.
        story.bg.raycastTarget = false;

        var hints = Game.Make<Image>("GetTipPanel", t, false).gameObject.AddComponent<GetTipPanel>();
        ui.getTipPanel = hints.gameObject;
        // ShowItem[0] is TipContent and ShowItem[1] is Gong. The lines below index into this array
        // for their text and image.
        hints.ShowItem = new[] { Game.Make<TipCOntent>("TipContent", hints.transform, false).gameObject, Game.Make("Gong", hints.transform, false) };
        hints.ShowItem[0].GetComponent<TipCOntent>().text = Game.Label("TipText", hints.ShowItem[0].transform);
        hints.hideItem = new[] { Game.Btn("TipBtn", hints.transform, hints.OpenTip).gameObject, Game.Btn("GongBtn", hints.transform, hints.OnGong).gameObject };
        hints.mask = Game.Make("Mask", hints.transform);
        hints.gongImage = Game.Make<Image>("GongImage", hints.ShowItem[1].transform);
        hints.gongText = Game.Label("GongText", hints.ShowItem[1].transform);

        var intro = Game.Make<TutorialPanel>("TutorialPanel", t, false);
        ui.TutorialPanel = intro.gameObject;
        intro.text = Game.Label("IntroText", intro.transform);
        // Twelve intro objects are built. Index 1 is EnterBtn, which gets the button below.
        intro.gameObjects = new[] { "badBeer", "EnterBtn", "beer", "JianDao", "Item", "HandItem", "bg", "Quan", "Hand", "position1", "position2", "itemPack" }
            .Select(n => Game.Make(n, intro.transform, false)).ToArray();
        intro.gameObjects[1].AddComponent<Button>().onClick.AddListener(intro.OnEnterBtn);

        ui.first = Game.Make("First", t, false);
        ui.over = Game.Make("Over", t, false);
        ui.successIsNew = Game.Make("SuccessNew", t, false);
        ui.failedIsNew = Game.Make("FailedNew", t, false);
        ui.success = Game.Make<Success>("Success", t, false);
        ui.SuccessPanel = ui.success.gameObject;
        ui.failed = Game.Make<Failed>("Failed", t, false);
        ui.FailedPanel = ui.failed.gameObject;
        ui.failed.achievement = Game.Make("Achievement", ui.failed.transform);
        ui.failed.achievementText = Game.Label("AchievementText", ui.failed.achievement.transform);
        ui.gameTip = Game.Make<GameTip>("GameTip", t, false);
        // This label shares the name TipContent with the hint panel's content object.
        ui.gameTip.content = Game.Label("TipContent", ui.gameTip.transform);
        ui.gameTip.enter = Game.Btn("Enter", ui.gameTip.transform);
    }

    /// <summary>
    /// T must be ItemGrid or MergeItemGrid, because the Icon child is assigned through one of those
    /// two types.
    /// </summary>
    static T Slot<T>(string name, Transform parent) where T : Component
    {
        var slot = Game.Make<Image>(name, parent).gameObject.AddComponent<T>();
        var icon = Game.Make<Image>("Icon", slot.transform, false);
        if (slot is ItemGrid grid) grid.icon = icon;
        else (slot as MergeItemGrid).icon = icon;
        return slot;
    }
}
