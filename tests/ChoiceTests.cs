using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ChoiceTests
{
    static ChoicePanel Open()
    {
        Host.Click(Play.Find("StartBtn"));
        Host.Step();
        return Play.Find("ChoicePanel").GetComponent<ChoicePanel>();
    }

    /// <summary>
    /// ElementAt(n - 1) makes n one-based, counted across every page of contentList in order:
    /// LevelButton(choice, 4) is the fourth level button overall.
    /// </summary>
    static GameObject LevelButton(ChoicePanel choice, int n) => choice.contentList.SelectMany(c => c.levels).ElementAt(n - 1).gameObject;

    [Fact]
    public void PagesTurnForwardAndBack()
    {
        Play.Start();
        var choice = Open();
        Host.Click(Play.Find("NextBtn"));
        Assert.Equal("2/4", choice.text.text);
        Host.Run(0.6f);
        Assert.Equal(-1080, choice.contentTrans.localPosition.x, 1);
        Host.Click(Play.Find("LastBtn"));
        Assert.Equal("1/4", choice.text.text);
        // On the first page the back button is inactive, and Host.Find skips objects that are not
        // active in the hierarchy, so it returns null.
        Assert.Null(Play.Find("LastBtn"));
    }

    [Fact]
    public void AnOpenLevelLoadsTheLevelScreenAndALockedOneDoesNothing()
    {
        Play.Start();
        var choice = Open();
        // On a fresh start level 4 is locked: its click must leave the scene on StartGameScene and
        // write no currentLevel. Level 2 is open and loads EscapeClassScene.
        Host.Click(LevelButton(choice, 4));
        Host.Step();
        Assert.Equal(Constant.StartGameScene, SceneManager.GetActiveScene().name);
        Assert.False(PlayerPrefs.HasKey(Constant.currentLevel));
        Host.Click(LevelButton(choice, 2));
        Host.Step();
        Assert.Equal(2, PlayerPrefs.GetInt(Constant.currentLevel));
        Assert.Equal(Constant.EscapeClassScene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OnlyAFirstClearRaisesTheOpenLevels()
    {
        var ui = Play.Level(5);
        ui.GameCompelete();
        Assert.Equal(4, GameManager.Instance.currenMaxLevel);
        Assert.Equal(4, PlayerPrefs.GetInt(Constant.currentMaxLevel));
        // A second clear of the same level must leave currenMaxLevel at 4.
        ui.GameCompelete();
        Assert.Equal(4, GameManager.Instance.currenMaxLevel);
    }

    [Fact]
    public void AnAchievementWonInALevelShowsOnTheResultAndLightsTheRedPointUntilSeen()
    {
        Play.Start();
        Assert.False(Open().redPoint.activeSelf);
        var ui = Play.Level(5);
        ui.GameOver("开窗通风");
        Host.Run(2.1f);
        Assert.Equal("开窗通风", ui.failed.achievementText.text);
        Assert.NotNull(Play.Find("AchievementText"));
        Assert.NotNull(Play.Find("FailedNew"));
        ui.OnBackBtn();
        Host.Step();
        Host.Step();
        var choice = Play.Find("ChoicePanel").GetComponent<ChoicePanel>();
        Assert.True(choice.redPoint.activeSelf);
        Host.Click(Play.Find("AchievementBtn"));
        Assert.False(choice.redPoint.activeSelf);
        // After a restart the red point must stay off, so having seen the achievement outlasts the
        // session.
        Play.Start(false);
        Assert.False(Open().redPoint.activeSelf);

        Assert.True(AchievementManager.Instance.ContainsCG("CG2"));
        Assert.False(AchievementManager.Instance.ContainsCG("CG1"));
    }
}
