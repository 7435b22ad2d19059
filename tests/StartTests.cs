/*
 * Checks the start scene: a new game's choice panel, how saved progress unlocks levels, and the
 * item merge table. It also checks that switching language reloads the scene but keeps a single
 * shared manager object. ChoicePanelShows clicks StartBtn, waits a frame and returns
 * Game.Describe, a text that starts with a page line followed by level lines.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    static string ChoicePanelShows()
    {
        Host.Click(Play.Find("StartBtn"));
        Host.Step();
        return Game.Describe();
    }

    [Fact]
    public void NewGameShowsTheFirstPageWithThreeLevelsOpen()
    {
        Play.Start();
        Assert.Equal(Constant.StartGameScene, SceneManager.GetActiveScene().name);
        // A new game opens levels 1 to 3; each ChoicePanelShows call clicks StartBtn again.
        Assert.StartsWith("page 1/4\nlevel 1: open\nlevel 2: open\nlevel 3: open\nlevel 4: locked\n", ChoicePanelShows());
        // The text ends in a newline, so Split yields one empty extra part, and Length - 1 is the
        // line count, here 20.
        Assert.Equal(20, ChoicePanelShows().Split('\n').Length - 1);
    }

    [Fact]
    public void SavedProgressOpensItsLevels()
    {
        Play.Start();
        // A saved max level of 5 opens levels up to 5 and keeps level 6 locked.
        PlayerPrefs.SetInt(Constant.currentMaxLevel, 5);
        Play.Start(false);
        Assert.Contains("level 5: open\nlevel 6: locked\n", ChoicePanelShows());
    }

    [Fact]
    public void LanguageChangeKeepsOneOfEachManagerAndSwitchesTexts()
    {
        Play.Start();
        var managers = GameManager.Instance.gameObject;
        Game.Make<ChangeLanguage>("Language").ChangeEnglish();
        // The language change reloads the start scene, which takes two frames.
        Host.Step();
        Host.Step();
        Assert.Equal(Constant.StartGameScene, SceneManager.GetActiveScene().name);
        // Only one GameManager object survives, and each manager singleton lives on it.
        Assert.Single(Host.FindAll("GameManager"));
        Assert.Same(managers, SoundManager.Instance.gameObject);
        Assert.Same(managers, ItemManager.Instance.gameObject);
        Assert.Same(managers, AchievementManager.Instance.gameObject);
        Assert.Same(managers, LocalizationManager.Instance.gameObject);
        Assert.Equal("Level 5", Play.Level(5, fresh: false).levelText.text);
        Assert.Equal("Level 4 hint", GameManager.Instance.GetTip(4));

        Game.Make<ChangeLanguage>("Language").ChangeChinese();
        Host.Step();
        Host.Step();
        Assert.Equal("第5关", Play.Level(5, fresh: false).levelText.text);
        Assert.Equal("第4关提示", GameManager.Instance.GetTip(4));
        Assert.Equal("教程", Play.Level(21, p => p.Think(), fresh: false).levelText.text);
    }

    [Fact]
    public void MergeRulesMatchInEitherOrder()
    {
        Play.Start();
        // Merge rules are symmetric: 108 with 109 gives 127 in either order, and a pair with no
        // rule gives 0.
        Assert.Equal(127, GameManager.Instance.MergeResult(108, 109));
        Assert.Equal(127, GameManager.Instance.MergeResult(109, 108));
        Assert.Equal(0, GameManager.Instance.MergeResult(108, 101));
    }
}
