/*
 * Drives the game's screens end to end through the StandIn harness. Play opens the start scene or
 * a level, and Host feeds clicks, keys, pointer positions and frame time. Assertions then read the
 * resulting Unity objects, sounds and PlayerPrefs. Each test alternates input with Host.Step or
 * Host.Run, so coroutines and tweens finish before any state is checked. A null from Find is how a
 * test shows that a button or panel is hidden or destroyed. Album and Pages build the paged album
 * and gallery panels by hand and wire them by reflection.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    static GameObject Find(string name) => Play.Find(name);
    /// <summary>
    /// Views of the level background are 1080 units apart, so the first, second and third views sit
    /// at x 0, -1080 and -2160.
    /// </summary>
    static float X(GameObject go) => go.transform.localPosition.x;

    [Fact]
    public void TheLevelScreenSlidesBetweenViewsAndCutLevelsHaveNoArrows()
    {
        // Level 5 opens on its first view, so only the right arrow exists.
        var ui = Play.Level(5);
        Assert.Equal("Level 5", ui.levelText.text);
        Assert.Null(Find("LeftBtn"));
        Host.Click(Find("RightBtn"));
        // The right arrow is hidden as soon as the slide starts, not when the 0.3 s move ends.
        Assert.Null(Find("RightBtn"));
        Host.Run(0.3f);
        // Precision 1 compares to one decimal place; after one slide both arrows are present
        // again.
        Assert.Equal(-1080, X(ui.scene.bg), 1);
        Assert.NotNull(Find("LeftBtn"));
        Host.Click(Find("RightBtn"));
        Host.Run(0.3f);
        Assert.Equal(-2160, X(ui.scene.bg), 1);
        // The third view is the last, so no right arrow is shown there.
        Assert.Null(Find("RightBtn"));
        // ChangeBgPosition jumps straight to a view index, here back to the first, with the same
        // 0.3 s slide.
        ui.ChangeBgPosition(0);
        Host.Run(0.3f);
        Assert.Equal(0, X(ui.scene.bg), 1);
        Assert.Null(Find("LeftBtn"));
        Assert.NotNull(Find("RightBtn"));

        // A cut level with the same number shows neither arrow.
        Play.Level(5, type: LevelType.Cut);
        Assert.Null(Find("LeftBtn"));
        Assert.Null(Find("RightBtn"));
    }

    [Fact]
    public void ResetReloadsNextAdvancesAndKeyDKeepsTheSaves()
    {
        var ui = Play.Level(19);
        // Reset and Next both reload the scene, so each check waits two frames and then reads
        // Play.UI again, because the old ui instance has been replaced.
        ui.Reset();
        Host.Step();
        Host.Step();
        Assert.NotSame(ui, Play.UI);
        Assert.Equal(19, Play.UI.currentLevel);
        // Next from level 19 loads level 20.
        Play.UI.Next();
        Host.Step();
        Host.Step();
        Assert.Equal(20, Play.UI.currentLevel);

        Play.Level(5);
        // Pressing D on a level is expected to leave the saved current level in PlayerPrefs.
        Host.Key(KeyCode.D);
        Host.Step();
        Assert.True(PlayerPrefs.HasKey(Constant.currentLevel));
    }

    static void OpenSettings()
    {
        // ConfigBtn is clicked on the choice panel that StartBtn opens, one frame later.
        Host.Click(Find("StartBtn"));
        Host.Step();
        Host.Click(Find("ConfigBtn"));
    }

    [Fact]
    public void SettingsPauseTheGameKeepTheVolumesAndLeave()
    {
        Play.Start();
        OpenSettings();
        // Opening settings pauses the game at once, yet the panel still scales to full size within
        // 0.6 s while the time scale is 0.
        Assert.Equal(0, Time.timeScale);
        Host.Run(0.6f);
        Assert.Equal(1, Find("ConfigPanel").transform.localScale.x);
        // The music slider writes straight into the bgm source's volume, and the effect button
        // mutes the effect source.
        Find("MusicSlider").GetComponent<Slider>().value = 0.3f;
        Assert.Equal(0.3f, SoundManager.Instance.bgm.volume);
        Host.Click(Find("EffectBtn"));
        Assert.Equal(0, SoundManager.Instance.effect.volume);
        // The comment button opens an external page, recorded in Play.Log, then closes the panel
        // and restores a time scale of 1.
        Host.Click(Find("CommentBtn"));
        Assert.Contains("[open] https://www.taptap.com/app/174689", Play.Log.ToString());
        Assert.Null(Find("ConfigPanel"));
        Assert.Equal(1, Time.timeScale);

        // Start(false) restarts without wiping PlayerPrefs, so both volumes and the slider
        // position must survive the reload.
        Play.Start(false);
        Assert.Equal(0.3f, SoundManager.Instance.bgm.volume);
        Assert.Equal(0, SoundManager.Instance.effect.volume);
        OpenSettings();
        Assert.Equal(0.3f, Find("MusicSlider").GetComponent<Slider>().value);
        Assert.Equal(0, SoundManager.Instance.effect.volume);
        Host.Click(Find("HowToPlayBtn"));
        Host.Run(0.6f);
        Assert.Equal(1, Find("PlayWayPanel").transform.localScale.x);
        // With the open panel renamed TipPanel, the back button is expected to leave the start
        // panel showing, with no choice panel and time running again.
        Find("ConfigPanel").name = "TipPanel";
        Host.Click(Find("ConfigBackBtn"));
        Assert.NotNull(Find("StartPanel"));
        Assert.Null(Find("ChoicePanel"));
        Assert.Equal(1, Time.timeScale);

        OpenSettings();
        // The how-to-play button saves level 21 as the current level and loads the escape class
        // scene; level 21 is the level that shows the tutorial panel in the intro test.
        Host.Click(Find("PlayWayBtn"));
        Host.Step();
        Assert.Equal(21, PlayerPrefs.GetInt(Constant.currentLevel));
        Assert.Equal(Constant.EscapeClassScene, SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Builds the item album. Each of its two content panels gets twelve ItemIcons, and each icon
    /// is wired to the panel, its own Image, a Question marker child and a Button that calls Show.
    /// </summary>
    static ItemPanel Album() => Pages<ItemPanel, ItemContent, ItemIcon>("Item", (panel, content, icons) =>
    {
        panel.imgae = Game.Make<Image>("Big", panel.transform);
        panel.ItemNum = Game.Label("Count", panel.transform);
        content.achevementIcons = icons;
        foreach (var icon in icons)
        {
            icon.itemPanel = panel;
            icon.image = icon.GetComponent<Image>();
            icon.question = Game.Make("Question", icon.transform);
            icon.gameObject.AddComponent<Button>().onClick.AddListener(icon.Show);
        }
    }, 12);

    /// <summary>A paged screen (album or gallery) with its two content panels, as the start scene holds it.</summary>
    static T Pages<T, C, I>(string icon, System.Action<T, C, I[]> build, int perPage) where T : MonoBehaviour where C : MonoBehaviour where I : MonoBehaviour
    {
        // Set inside the scene callback and read after Play.Scene returns.
        T panel = null;
        Play.Scene("Pages", () =>
        {
            // The panel starts inactive, so its enable-time code runs only at the SetActive call
            // below, once every field set here is in place.
            panel = Game.Make<T>("Panel", null, false);
            // Because T is generic, its fields and its OnLast and OnNext methods are reached by
            // reflection. T must declare public fields content1, content2, lastBtn, nextBtn and
            // text; otherwise GetField returns null and SetValue throws.
            var fields = typeof(T);
            foreach (var name in new[] { "content1", "content2" })
            {
                var content = Game.Make<Image>(name, panel.transform).gameObject.AddComponent<C>();
                fields.GetField(name).SetValue(panel, content.transform);
                // Icons are named from the prefix plus 1 to perPage. The album's panels therefore
                // each hold Item1 to Item12, and the gallery's panels each hold CG1.
                build(panel, content, Enumerable.Range(1, perPage).Select(i => Game.Make<Image>(icon + i, content.transform).gameObject.AddComponent<I>()).ToArray());
            }
            fields.GetField("lastBtn").SetValue(panel, Game.Btn("Last", panel.transform, () => fields.GetMethod("OnLast").Invoke(panel, null)).gameObject);
            fields.GetField("nextBtn").SetValue(panel, Game.Btn("Next", panel.transform, () => fields.GetMethod("OnNext").Invoke(panel, null)).gameObject);
            fields.GetField("text").SetValue(panel, Game.Label("Page", panel.transform));
        });
        panel.gameObject.SetActive(true);
        // One frame lets the newly enabled panel fill its page before the caller asserts on it.
        Host.Step();
        return panel;
    }

    [Fact]
    public void TheAlbumCountsFoundItemsAndPagesThroughTwelveAtATime()
    {
        Play.Start();
        // Item105 is saved before the restart, so the album sees exactly one found item.
        PlayerPrefs.SetInt("Item105", 1);
        Play.Start(false);
        var album = Album();
        // One of 41 items is found. At twelve per page, 41 items need 4 pages, since 3 pages hold
        // only 36.
        Assert.Equal("1/41", album.ItemNum.text);
        Assert.Equal("1/4", album.text.text);
        var icons = album.content1.GetComponent<ItemContent>().achevementIcons;
        Assert.True(icons[0].question.activeSelf);
        // icons[4] is item 105, the found one, so only its question marker is hidden; clicking an
        // unfound icon leaves the big image empty.
        Assert.False(icons[4].question.activeSelf);
        Host.Click(icons[0].gameObject);
        Assert.Null(album.imgae.sprite);
        Host.Click(icons[4].gameObject);
        Assert.Equal("Item105", album.imgae.sprite.name);
        Host.Click(Find("Next"));
        Host.Click(Find("Next"));
        Host.Click(Find("Next"));
        // The last page holds 41 - 36 = 5 items, so Item5 is shown there, Item6 is not, and the
        // Next button is gone.
        Assert.Equal("4/4", album.text.text);
        Assert.Null(Find("Next"));
        Assert.NotNull(Find("Item5"));
        Assert.Null(Find("Item6"));
        // Page 3 is full again, which brings Item6 back.
        Host.Click(Find("Last"));
        Assert.Equal("3/4", album.text.text);
        Assert.NotNull(Find("Item6"));
    }

    [Fact]
    public void TheGalleryMarksPicturesNotYetWon()
    {
        Play.Start();
        // With only this key saved, page 2 is the one picture shown without a question marker.
        PlayerPrefs.SetInt("开窗通风", 1);
        // One image per content panel and four sprites give four pages.
        var gallery = Pages<CGPanel, CGContent, Image>("CG", (panel, content, images) =>
        {
            panel.CGNum = Game.Label("Num", panel.transform);
            content.image = images[0];
            content.question = Game.Make("Question", content.transform);
            content.sprites = Enumerable.Range(1, 4).Select(i => new Sprite { name = "CG" + i }).ToArray();
        }, 1);
        // Pages alternate between the two content panels: page 2 shows in the second, and page 3
        // returns to the first.
        var first = gallery.content1.GetComponent<CGContent>();
        var second = gallery.content2.GetComponent<CGContent>();
        Assert.Equal("1/4", gallery.text.text);
        Assert.True(first.question.activeSelf);
        Assert.Null(Find("Last"));
        Host.Click(Find("Next"));
        Assert.Equal("2/4", gallery.text.text);
        Assert.Equal("CG2", second.image.sprite.name);
        Assert.False(second.question.activeSelf);
        Host.Click(Find("Next"));
        Assert.True(first.question.activeSelf);
        Host.Click(Find("Next"));
        Assert.Null(Find("Next"));
        Host.Click(Find("Last"));
        Assert.Equal("3/4", gallery.text.text);
        Host.Click(Find("Next"));
        // Disabling and re-enabling the gallery resets it to page 1, with only the Next button
        // shown.
        gallery.gameObject.SetActive(false);
        gallery.gameObject.SetActive(true);
        Assert.Equal("1/4", gallery.text.text);
        Assert.Null(Find("Last"));
        Assert.NotNull(Find("Next"));
    }

    [Fact]
    public void TheIntroShowsItsStepsThenItsEnterSavesAndClosesIt()
    {
        Play.Level(1, p => p.Think(), panel: 21);
        var text = Find("IntroText").GetComponent<Text>();
        Assert.Equal(1, Play.UI.currentLevel);
        Assert.StartsWith("The mushroom virus is here", text.text);
        // Intro steps change on elapsed time. The second text appears after 0.5 s, the third after
        // 4.7 s, the fourth after 7.9 s, and the Enter button only after 10 s in total.
        Host.Run(0.5f);
        Assert.Equal("Tap special objects", text.text);
        Host.Run(4.2f);
        Assert.Equal("Pick an item in the item bar", text.text);
        Host.Run(3.2f);
        Assert.Equal("Drag the item onto an object in the scene", text.text);
        Assert.Null(Find("EnterBtn"));
        Host.Run(2.1f);
        Host.Click(Find("EnterBtn"));
        Assert.True(PlayerPrefs.HasKey(Constant.Tutorial));
        Assert.Null(Find("TutorialPanel"));
        // Even after Enter saved the Tutorial key and closed the panel, level 21 still shows the
        // tutorial panel when reopened without a fresh start.
        Play.Level(21, p => p.Think(), fresh: false);
        Assert.NotNull(Find("TutorialPanel"));
    }

    [Fact]
    public void TheLevelScreenPlaysItsMusicAndTheResultsSound()
    {
        var ui = Play.Level(5);
        var sound = SoundManager.Instance;
        // Entering a level starts the bgm clip, looping.
        Assert.Equal("bgm", sound.bgm.clip.name);
        Assert.True(sound.bgm.loop && sound.bgm.isPlaying);
        ui.ClosePanel(Find("LevelText"));
        Assert.Equal("CloseWindows", sound.effect.clip.name);
        // About 2.1 s after game over, the bgm source plays the GameOver clip once, without
        // looping.
        ui.GameOver();
        Host.Run(2.1f);
        Assert.Equal("GameOver", sound.bgm.clip.name);
        Assert.False(sound.bgm.loop);
    }

    [Fact]
    public void TheStoreAnswersFailedSoAdsStay()
    {
        Play.Start();
        IAPManager iap = null;
        // The shop is built by hand: the manager's Wait object starts inactive, and the Buy
        // button's complete and fail events are routed to the manager.
        Play.Scene("Shop", () =>
        {
            iap = Game.Make<IAPManager>("IAP");
            iap.wait = Game.Make("Wait", null, false);
            var store = Game.Make<IAPButton>("Buy");
            store.onPurchaseComplete.AddListener(iap.OnPuchaseComplete1);
            store.onPurchaseFailed.AddListener(iap.OnPuchaseFail);
        });
        iap.ShowWait();
        // The wait overlay hides itself after about 5 s; it is still there at 4.9 s and gone by
        // 5.1 s.
        Host.Run(4.9f);
        Assert.NotNull(Find("Wait"));
        Host.Run(0.2f);
        Assert.Null(Find("Wait"));
        iap.ShowWait();
        // This purchase is answered as failed, which hides the wait overlay at once and saves no
        // AdsAndTip key, so ads stay.
        Host.Click(Find("Buy"));
        Assert.Null(Find("Wait"));
        Assert.False(PlayerPrefs.HasKey(Constant.AdsAndTip));
    }

    [Fact]
    public void AReleaseMakesARippleThatFadesAndGoesEvenWhilePaused()
    {
        Play.Start();
        // The pointer position set here is where the ripple clone appears once the click is
        // released, at the converted position asserted below.
        Host.Pointer(new Vector3(640, 1010));
        Host.Click(Find("StartBtn"));
        Host.Step();
        var ripple = Find("Quan(Clone)");
        Assert.Equal(new Vector3(100, 50), ripple.transform.position);
        Host.Step();
        // One frame is enough for the ripple's alpha to start dropping.
        Assert.True(ripple.GetComponent<Image>().color.a < 1);
        // With the time scale at 0, the ripple still removes itself within 0.3 s, so its fade does
        // not depend on scaled time.
        Time.timeScale = 0;
        Host.Run(0.3f);
        Assert.Null(Find("Quan(Clone)"));
    }
}
