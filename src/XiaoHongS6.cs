/*
 * On SpeakID.获得消毒巾, replaces MenWei with MenWeiFire and fails the level.
 */
using UnityEngine;
using DG.Tweening;

public class XiaoHongS6 : BaseProp {
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce((int)SpeakID.获得消毒巾, () => { CloseObj("MenWei"); OpenObj("MenWeiFire"); GameOver("", 2f); });
    }
}
