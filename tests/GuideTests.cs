/*
 * Plays level one with a three-step guide built in the scene, and checks each step in turn. A box
 * click is ignored before Think is clicked. The guide hand moves to the active step. Using item
 * 101 on XiaoHong ends the guide, saves the Tutorial key and lets the level be won.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class GuideTests
{
    [Fact]
    public void LevelOneGuideAdvancesAndTheMaskCompletesIt()
    {
        GameObject[] steps = null;
        SimpleClick box = null;
        XiaoHongS1 xiaoHong = null;
        Play.Level(1, p =>
        {
            var think = p.Think();
            think.AddComponent<NextHua>();
            xiaoHong = p.Prop<XiaoHongS1>("XiaoHong");
            p.Add("XiaoHongDai", false);
            var guide = p.Add<Tutorial>("Tutorial");
            steps = new[] { p.Add("Step1", false), p.Add("Step2", false), p.Add("Step3", false) };
            for (int i = 0; i < 3; i++) steps[i].transform.localPosition = new Vector3(100 * i, 0);
            guide.steps = steps;
            guide.hand = p.Add("Hand").transform;
            var mask = p.Add<Prop>("Mask");
            mask.id = 101;
            box = p.Add<SimpleClick>("Box");
            box.prop = mask;
            box.showItems = box.hideItems = box.hideRaycasts = box.showRaycasts = new GameObject[0];
        }, panel: 21);
        Assert.Equal(1, Play.UI.currentLevel);
        Assert.True(steps[0].activeSelf);

        // Before Think is clicked the box does nothing: the game has not started and the first
        // item slot stays empty.
        Host.Click(box.gameObject);
        Assert.False(Play.UI.isGameStart);
        Assert.Null(ItemPack.Instance.itemGrids[0].GetItem());
        Host.Click(Play.Find("Think"));
        Assert.True(steps[1].activeSelf);
        Assert.True(Play.UI.isGameStart);
        Host.Click(box.gameObject);
        Assert.True(steps[2].activeSelf);
        // After 0.6 seconds the hand should stand at the third step's x, which was set to 200
        // above.
        Host.Run(0.6f);
        Assert.Equal(steps[2].transform.position.x, Tutorial.Instance.hand.position.x);

        Play.Use(101, xiaoHong.gameObject);
        Assert.False(steps[2].activeSelf);
        Assert.True(PlayerPrefs.HasKey(Constant.Tutorial));
        Assert.NotNull(Play.Find("XiaoHongDai"));
        Play.Finish();
        Assert.True(Play.Won);
    }
}
