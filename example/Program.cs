// The host's part, as Unity plays it at start-up: loads data/ into the ScriptableObjects, registers the
// "Init" and "StartGame" scenes as those scenes hold their objects, starts the engine and prints what the
// player sees. The tests start the game through the same code.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Game.Start("game.playerprefs");
        Host.Click(Host.Find("StartBtn"));
        Host.Step();
        Console.WriteLine(Game.Describe());
    }
}

public static class Game
{
    static readonly string dataDir = Path.Combine(AppContext.BaseDirectory, "data");
    static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new Asset<Sprite>(), new Asset<TextAsset>() } };

    public static T Load<T>(string file) => JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(dataDir, file + ".json")), options);

    /// <summary>Starts the game as Unity does, and runs until StartGame is up.</summary>
    public static void Start(string playerPrefsFile)
    {
        Host.Register("Init", BuildInit);
        Host.Register(Constant.StartGameScene, BuildStartGame);
        Host.Start(playerPrefsFile, typeof(GameManager).Assembly);
        Host.Step();
        Host.Step();
    }

    public static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    public static T Make<T>(string name, Transform parent = null, bool active = true) where T : Component
        => Make(name, parent, active).AddComponent<T>();

    public static Text Label(string name, Transform parent) => Make<Text>(name, parent);

    public static Button Btn(string name, Transform parent, Action click = null)
    {
        var button = Make<Image>(name, parent).gameObject.AddComponent<Button>();
        if (click != null) button.onClick.AddListener(() => click());
        return button;
    }

    /// <summary>The "Init" scene: one object, kept across scenes, carrying the managers.</summary>
    static void BuildInit()
    {
        var go = Make("GameManager");
        var game = go.AddComponent<GameManager>();
        game.tipDataAll = Load<TipDataAll>("TipDataAll");
        game._levelIconGrounp = Load<LevelIconGrounp>("LevelIconGrounp");
        game._JuQingGrounp = Load<JuQingGrounp>("JuQingGrounp");
        game._MergeItemGrounp = Load<MergeItemGrounp>("MergeItemGrounp");
        game.quan = Host.Prefab(Make("Quan"));
        game.quan.AddComponent<Image>();
        game.quan.AddComponent<ClickQuan>();
        go.AddComponent<ItemManager>().itemDataAll = Load<ItemDataAll>("ItemDataAll");
        go.AddComponent<AchievementManager>().achievementAll = Load<AchievementAll>("AchievementAll");
        go.AddComponent<LocalizationManager>().languageData = Load<LanguageData>("LanguageData");
        var sound = go.AddComponent<SoundManager>();
        sound.bgm = go.AddComponent<AudioSource>();
        sound.bgm2 = go.AddComponent<AudioSource>();
        sound.effect = go.AddComponent<AudioSource>();
        go.AddComponent<SoundRegister>().soundList = Enum.GetValues<SoundType>()
            .Select(t => new SoundData { soundType = t, audioClip = new AudioClip { name = t.ToString() } }).ToList();
        go.AddComponent<AdmobInterface>();
        go.AddComponent<NativeShare>();
    }

    /// <summary>The "StartGame" scene: the start panel, and the choice panel with its pages of levels.</summary>
    static void BuildStartGame()
    {
        var canvas = Make("Canvas").transform;
        var start = Make<StartPanel>("StartPanel", canvas);
        var choice = Make<ChoicePanel>("ChoicePanel", canvas, false);
        start.choicePanel = choice.gameObject;
        start.sound = Make<Image>("SoundBtn", start.transform);
        start.soundOff = Make("SoundOff", start.sound.transform);
        Btn("StartBtn", start.transform, start.OnStartBtn);
        Btn("Sound", start.transform, start.OnSoundBtn);

        var content = Host.Prefab(Make("Content"));
        var page = content.AddComponent<Content>();
        page.levels = Enumerable.Range(1, 5).Select(i =>
        {
            var level = Make<Level>("Level" + i, content.transform);
            level.text = Label("Num", level.transform);
            level.icon = Make<Image>("Icon", level.transform);
            level.lockImage = Make("Lock", level.transform);
            return level;
        }).ToArray();
        choice.contentPrefab = content;
        choice.contentTrans = Make("Contents", choice.transform).transform;
        choice.text = Label("PageText", choice.transform);
        choice.nextBtn = Btn("NextBtn", choice.transform, choice.OnNextBtn);
        choice.lastBtn = Btn("LastBtn", choice.transform, choice.OnLastBtn);
        choice.configBtn = Btn("ConfigBtn", choice.transform);
        Btn("BackBtn", choice.transform, choice.OnBackBtn);
        Btn("AchievementBtn", choice.transform, choice.OnAchievementBtn);
        Btn("StartAniBtn", choice.transform, choice.OnStartAni);
        Btn("EndAniBtn", choice.transform, choice.OnEndAni);
        choice.redPoint = Make("RedPoint", choice.transform);
        choice.achievementPanel = Make("AchievementPanel", choice.transform, false);

        var config = Make<ConfigPanel>("ConfigPanel", canvas, false);
        config.gameObject.AddComponent<Image>();
        choice.config = config.gameObject;
        config.startPanel = start.gameObject;
        config.choicePanel = choice.gameObject;
        config.musicSlider = Make<Slider>("MusicSlider", config.transform);
        config.effectSlider = Make<Slider>("EffectSlider", config.transform);
        config.musicSlider.value = config.effectSlider.value = 1;
        config.musicSlider.onValueChanged.AddListener(v => config.ChangeVolume());
        config.effectSlider.onValueChanged.AddListener(v => config.ChangeVolume());
        config.playWayPanel = Make("PlayWayPanel", canvas, false);
        config.playWayPanel.AddComponent<Image>();
        Btn("BgmBtn", config.transform, config.OnBgmBtn);
        Btn("EffectBtn", config.transform, config.OnEffectBtn);
        Btn("PlayWayBtn", config.transform, config.OnPlayWayBtn);
        Btn("HowToPlayBtn", config.transform, config.OnPlayWay);
        Btn("CommentBtn", config.transform, config.OnComment);
        Btn("ConfigBackBtn", config.transform, config.OnBack);
    }

    /// <summary>What the choice panel shows: its page label, and each level button's number and lock.</summary>
    public static string Describe()
    {
        var choice = Host.Find("ChoicePanel").GetComponent<ChoicePanel>();
        return "page " + choice.text.text + "\n" + string.Join("\n", choice.contentList.SelectMany(c => c.levels)
            .Select(l => "level " + l.text.text + (l.lockImage.activeSelf ? ": locked" : ": open")));
    }

    /// <summary>Sprites and text assets are written by name: blank placeholders; a text asset's name is its file in data/.</summary>
    class Asset<T> : JsonConverter<T> where T : UnityEngine.Object, new()
    {
        public override T Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
        {
            var asset = new T { name = reader.GetString() };
            if (asset is TextAsset text) text.text = File.ReadAllText(Path.Combine(dataDir, text.name));
            return asset;
        }

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options) => writer.WriteStringValue(value.name);
    }
}
