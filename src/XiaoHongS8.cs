/*
 * SpeakID.获得84消毒液 fails the level with a tip, while SpeakID.使用84消毒液 opens PaoMo, which XiShouTai
 * needs before it responds.
 */
using UnityEngine;
using DG.Tweening;

public class XiaoHongS8 : BaseProp {
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce((int)SpeakID.获得84消毒液, () => {GameOver("",1f,true, "温馨提示：84消毒液能够消灭病毒，但它具有一定的刺激性和腐蚀性，必须稀释后使用，且长期使用会对皮肤造成伤害，不建议长期使用哟"); });
        ConstainIdOnce((int)SpeakID.使用84消毒液, () => { OpenObj("PaoMo"); });
    }
}
