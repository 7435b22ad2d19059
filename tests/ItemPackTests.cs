/*
 * Tests the item pack on level 5's panel: picking up props, dragging items onto a sprayer, merging
 * two items, and the pack hiding once it is empty. Each test first calls Open. Open rebuilds the
 * level through Play.Level and stores the sprayer in the static target, which later drags aim at.
 * Held reads the occupied slots in slot order, so each assertion compares the pack's contents and
 * their positions.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemPackTests
{
    /// <summary>
    /// Reassigned by every Open call. It is only meaningful after Open, because Play.Use and
    /// Host.Enter aim at it.
    /// </summary>
    static GameObject target;

    /// <summary>Level 5's panel with a sprayer that takes the blue (108) or light-blue (127) disinfectant.</summary>
    static void Open() => Play.Level(5, p =>
    {
        target = p.Prop<PenWuQiDanLan>("PenWuQi").gameObject;
        p.Names("PenWuLan", "PenWuDanLan");
    });

    /// <summary>
    /// Skips empty slots, so a slot freed by a used item leaves no gap in the array. For example,
    /// slots holding 101, empty, 127, 108 read as 101, 127, 108.
    /// </summary>
    static int[] Held() => ItemPack.Instance.itemGrids.Where(g => !g.isEmpty).Select(g => g.GetItem().id).ToArray();

    [Fact]
    public void PickingUpShowsTheTipRunsItsCallbackAndFillsTheAlbum()
    {
        Open();
        var mask = Game.Make<Prop>("Mask");
        mask.id = 101;
        mask.itemSprite = new Sprite { name = "Item101" };
        bool called = false;
        // PutIn returning true means a free slot took the mask. The callback does not run until
        // the tip is clicked.
        Assert.True(ItemPack.Instance.PutIn(mask, () => called = true));
        var tip = Play.Find("TipPanel");
        Assert.Same(mask.itemSprite, tip.GetComponent<TipPanel>().itemImage.sprite);
        Host.Click(tip);
        Assert.True(called);
        Assert.Null(Play.Find("TipPanel"));
        Assert.True(PlayerPrefs.HasKey("Item101"));
        Assert.Equal(1, ItemManager.Instance.itemNum);

        // These three ids fill the remaining slots. A fifth PutIn is then expected to fail, show
        // PackTip, and leave 101 to 104 in order.
        foreach (var id in new[] { 102, 103, 104 }) Play.Give(id);
        Assert.False(ItemPack.Instance.PutIn(mask));
        Assert.NotNull(Play.Find("PackTip"));
        Assert.Equal(new[] { 101, 102, 103, 104 }, Held());
    }

    [Fact]
    public void DraggingUsesAMatchingItemAndKeepsAnother()
    {
        Open();
        Play.Give(109);
        Play.Give(108);
        // The sprayer takes only 108 or 127, so a 109 drop leaves both items in place and clears
        // the current drag slot.
        Play.Use(109, target);
        Assert.Equal(new[] { 109, 108 }, Held());
        Assert.Null(Play.UI.currentItemGrid);
        Play.Use(108, target);
        Assert.Equal(new[] { 109 }, Held());
        Assert.NotNull(Play.Find("PenWuLan"));
        Assert.Null(Play.Find("PenWuQi"));
        var slot = ItemPack.Instance.itemGrids[0];
        // After a drag, the slot's icon is expected to be back under its own slot.
        Assert.Same(slot.transform, slot.GetIcon().transform.parent);
    }

    [Fact]
    public void TwoItemsMergeIntoTheRulesResult()
    {
        Open();
        Play.Give(101);
        Play.Give(108);
        Play.Give(109);
        var merge = ItemPack.Instance.mergeItem;
        // With 101 in the merge slot, a 109 drop leaves 101 there. Clicking the slot then returns
        // 101 to the pack in its old order.
        Play.Use(101, merge.gameObject);
        Play.Use(109, merge.gameObject);
        Assert.Equal(101, merge.GetProp().id);
        Host.Click(merge.gameObject);
        Assert.True(merge.isEmpty);
        Assert.Equal(new[] { 101, 108, 109 }, Held());
        // The second 108 goes into slot 3. Use takes the first 108 it finds, in slot 1, which is
        // why Held then reads 101, 109, 108.
        Play.Give(108);
        Play.Use(108, merge.gameObject);
        Assert.Equal(108, merge.GetProp().id);
        Assert.Equal(new[] { 101, 109, 108 }, Held());
        // 108 with 109 yields 127. Slots 1 and 2 are now empty, so 127 is expected in
        // itemGrids[1], and a PlayerPrefs key is set for it.
        Play.Use(109, merge.gameObject);
        Assert.True(merge.isEmpty);
        Assert.Equal(new[] { 101, 127, 108 }, Held());
        Assert.Equal("Item127", ItemPack.Instance.itemGrids[1].GetIcon().sprite.name);
        Assert.True(PlayerPrefs.HasKey("Item127"));
    }

    [Fact]
    public void ThePackHidesWhenItsLastItemIsUsedAndNothingHappensOffTarget()
    {
        Open();
        Play.Give(108);
        var slot = ItemPack.Instance.itemGrids[0].gameObject;
        // Enter comes before Down here, so the release is expected to use nothing and 108 stays in
        // the pack.
        Host.Enter(target);
        Host.Down(slot);
        Host.Up();
        Assert.Equal(new[] { 108 }, Held());
        // Using the only item empties the pack, which is expected to remove ItemPack from view.
        Play.Use(108, target);
        Assert.Null(Play.Find("ItemPack"));
    }
}
