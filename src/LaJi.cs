/*
 * Judges how a used mask is thrown away. Id 118 moves XiaoHong2 to XiaoHongEnd over one second,
 * swaps Su2 for Su3 and completes the level with a tip. SpeakID.取口罩 ends the level at once in
 * GameOver with a different tip.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LaJi : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(118, TakeSuN95);
        ConstainIdOver((int)SpeakID.取口罩, TakeN95);
    }

    void TakeSuN95()
    {
        CloseObj("XiaoHong");
        OpenObj("XiaoHong2");

        GetObj("XiaoHong2").transform.DOMove(GetObj("XiaoHongEnd").transform.position, 1).OnComplete(() =>
        {
            CloseObj("Su2");
            OpenObj("Su3");
            GameCompelete("", 1, true, "有发烧、咳嗽等症状的人用过的口罩，推荐使用75%浓度酒精喷洒废弃口罩后，使用密封袋/塑料袋，将口罩密封后丢弃入垃圾箱");
        });
    }

    void TakeN95()
    {
        GameOver("", 1, true, "有发烧、咳嗽等症状的人用过的口罩，即使消毒后也不可直接丢弃");
    }
}
