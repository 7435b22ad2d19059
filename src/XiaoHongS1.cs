/*
 * Id 101, through ConstainIdOver, puts the mask on. If a Tutorial exists, its movement and step
 * hint stop and QBTutorial is saved as 1. XiaoHong's image then closes, XiaoHongDai opens, and the
 * level completes with a tip.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class XiaoHongS1 : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(101, TakeKouZhao);
    }

    void TakeKouZhao()
    {
        if (Tutorial.Instance != null)
        {
            Tutorial.Instance.StopMove();
            Tutorial.Instance.HideStep();
            PlayerPrefs.SetInt("QBTutorial", 1);
        }

        CloseImage(GetObj("XiaoHong"));
        OpenObj("XiaoHongDai");
        GameCompelete("", 1, true, "防范病毒传染，口罩是最简单易得的防护用品，但要记得只有医用口罩或KN95级别的口罩才有效哟！");
    }
}
