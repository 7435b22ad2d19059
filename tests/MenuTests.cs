/*
 * Tests the menus around the levels: sharing, the music switch across a restart, going back, the
 * story panel's click delay, the hint panel, and the opening and ending sequences. Most tests go
 * through Play.Level or Play.Start. Those wipe the prefs file unless fresh is false, which is how
 * the music and hint tests check what survives a restart. Host.Step calls give scene loads the
 * frames they need before assertions.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SharingFromTheLevelScreenReachesNativeShare()
    {
        Play.Level(5).OnShare();
        // OnShare is expected to write a share line to the console, which Play.Start redirects
        // into Play.Log.
        Assert.Contains("[share] https://www.taptap.com/app/167317", Play.Log.ToString());
    }

    [Fact]
    public void MusicSwitchedOffStaysOffAfterARestart()
    {
        Play.Start();
        Assert.Null(Play.Find("SoundOff"));
        // Turning sound off shows SoundOff. Start(false) then keeps the prefs, so music volume
        // must stay 0 while effects stay at 1.
        Host.Click(Play.Find("Sound"));
        Assert.NotNull(Play.Find("SoundOff"));
        Play.Start(false);
        Assert.Equal(0, GameManager.Instance.bgm);
        Assert.Equal(0, SoundManager.Instance.bgm.volume);
        Assert.Equal(1, SoundManager.Instance.effect.volume);
        Assert.NotNull(Play.Find("SoundOff"));
    }

    [Fact]
    public void BackFromALevelOpensTheChoicePanel()
    {
        Play.Level(5).OnBackBtn();
        // Two frames let the scene switch finish before the active scene is checked.
        Host.Step();
        Host.Step();
        Assert.Equal(Constant.StartGameScene, SceneManager.GetActiveScene().name);
        Assert.NotNull(Play.Find("ChoicePanel"));
    }

    [Fact]
    public void TheStoryPanelTakesAClickAfterTwoSecondsAndShowsTheLevel()
    {
        Play.Start();
        PlayerPrefs.SetInt(Constant.currentLevel, 5);
        // Level 5 is stored before the load. BuildScreen(5, null) gives Level5 an empty object
        // list.
        Play.Scene(Constant.EscapeClassScene, () => Play.BuildScreen(5, null));
        Assert.Equal("　　第5关剧情", Play.Find("StoryText").GetComponent<UnityEngine.UI.Text>().text);
        // A click at 1.5 seconds must be refused, and one at 2.1 seconds must succeed, show Level5
        // and close LoadPanel.
        Host.Run(1.5f);
        Assert.False(Host.Click(Play.Find("StoryBg")));
        Host.Run(0.6f);
        Assert.True(Host.Click(Play.Find("StoryBg")));
        Assert.NotNull(Play.Find("Level5"));
        Assert.Null(Play.Find("LoadPanel"));
    }

    [Fact]
    public void TheHintPanelShowsTheTipThenTheWalkthroughAndBothOnReopening()
    {
        var ui = Play.Level(5, p => p.Add<ShowTIp>("Hint"));
        ui.OpenPanel(ui.getTipPanel);
        Host.Step();
        // An open hint panel pauses time. A first GongBtn click must not open Gong.
        Assert.Equal(0, Time.timeScale);
        Assert.False(Host.Click(Play.Find("GongBtn")) && Play.Find("Gong") != null);
        var hint = ui.GetObj("Hint").GetComponent<ShowTIp>();
        hint.getTip = ui.getTipPanel.GetComponent<GetTipPanel>();
        hint.Show();
        Assert.Equal("Level 5 hint", Play.Find("TipText").GetComponent<UnityEngine.UI.Text>().text);
        // fresh false keeps the prefs from the first view, so reopening is expected to show
        // TipContent at once. GongBtn then fills in level 5's image and text.
        ui = Play.Level(5, fresh: false);
        ui.OpenPanel(ui.getTipPanel);
        Host.Step();
        Assert.NotNull(Play.Find("TipContent"));
        Host.Click(Play.Find("GongBtn"));
        Assert.Equal("Gong5", Play.Find("GongImage").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal("Level 5 walkthrough", Play.Find("GongText").GetComponent<UnityEngine.UI.Text>().text);
        ui.ClosePanel(ui.getTipPanel);
        // Closing restores timeScale 1. Reopening then shows both TipContent and Gong.
        Assert.Equal(1, Time.timeScale);
        ui.OpenPanel(ui.getTipPanel);
        Assert.NotNull(Play.Find("TipContent"));
        Assert.NotNull(Play.Find("Gong"));
    }

    [Fact]
    public void TheOpeningAndTheEndingSequencesOpen()
    {
        Play.Start();
        Host.Click(Play.Find("StartBtn"));
        // Each scene change gets two frames before its screen is checked.
        Host.Click(Play.Find("StartAniBtn"));
        Host.Step();
        Host.Step();
        Assert.NotNull(Play.Find("First"));
        Assert.Null(Play.Find("LoadPanel"));
        // Back returns to the start screen, where EndAniBtn opens Over.
        Play.UI.OnBackBtn();
        Host.Step();
        Host.Step();
        Host.Click(Play.Find("EndAniBtn"));
        Host.Step();
        Host.Step();
        Assert.NotNull(Play.Find("Over"));
    }
}
