/*
 * Registers two SpeakID reactions. The paper light fades this object out with a 3f duration and
 * then completes the level. The white light is shown for a 3f delay and then the level fails.
 */
using UnityEngine;
using DG.Tweening;

public class FangHuFu : BaseProp {
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver((int)SpeakID.获得纸灯, TakePaperLight);
        ConstainIdOver((int)SpeakID.获得白灯, TakeWhiteLight);
    }

	public void TakePaperLight () {
        OpenObj("PaperLight"); OpenObj("Cloth2");

        FadeClose(gameObject, () => {
            CloseObj("PaperLight");
            GameCompelete("", 1f,true, "医用紫外线灯能有效杀灭病毒");
        },3f);
    }

    public void TakeWhiteLight()
    {
        OpenObj("WhiteLight");
        StartDelety(3f, () => { CloseObj("WhiteLight"); GameOver("", 2f); });
    }
}
