/*
 * Plays a gate sequence for one SpeakID. XiaoHong switches to XiaoHong2, MenWeiTake briefly
 * replaces MenWei, the door opens, XiaoHong2 fades out, and the door closes again before the level
 * completes with a tip.
 */
using UnityEngine;
using DG.Tweening;

public class TiWenJi : BaseProp {
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver((int)SpeakID.获得口罩操作, Action);
    }


    public void Action()
    {
        CloseObj("XiaoHong");
        OpenObj("XiaoHong2");
        // The delays nest: 0.5f before MenWeiTake shows, then 1f before MenWei returns and the
        // door opens.
        StartDelety(0.5f, () => { CloseImage(GetObj("MenWei")); OpenObj("MenWeiTake"); StartDelety(1f, () => {
            CloseObj("MenWeiTake"); CloseObj("Think"); OpenImage(GetObj("MenWei")); CloseObj("DoorClose");
            OpenObj("DoorOpen"); FadeClose(GetObj("XiaoHong2"),()=> {
                CloseObj("DoorOpen"); OpenObj("DoorClose"); GameCompelete("",2f,true, "病毒感染者会伴有高热症状，因此进入公共场所检测体温是甄别感染者的有效手段，体温高于37.5摄氏度不予通行，且应立即就医诊断"); },1f,true);
        }); })
;    }

    public void Action84()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        OpenObj("");
    }

}
