/*
 * Reacts to SpeakID.摸过蘑菇手机 through ConstainIdOnce by showing Five2 for a 1f delay, then opening
 * JingCaiPanel.
 */
using UnityEngine;
using DG.Tweening;

public class HuShi : BaseProp {
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce((int)SpeakID.摸过蘑菇手机, TakeFive);
    }
    public void TakeFive()
    {
        OpenObj("Five2"); StartDelety(1f, () => { CloseObj("Five2"); OpenObj("JingCaiPanel"); });
    }
}
