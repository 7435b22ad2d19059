/*
 * A tap does nothing until PaoMo is active. Then XiaoHong switches to XiaoHong2, XiShouTaiOpen
 * shows and the ChuShui sound plays. After a 2f delay, XiaoHong3 appears and input reopens.
 */
using UnityEngine;
using DG.Tweening;

public class XiShouTai : BaseProp {
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }

        // This check runs after the isGameStart check, so a tap made before PaoMo appears leaves
        // input open.
        if (!GetObj("PaoMo").activeSelf)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHong"); OpenObj("XiaoHong2"); OpenObj("XiShouTaiOpen");
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.ChuShui);
        }
        StartDelety(2f, () => { CloseObj("XiaoHong2"); CloseObj("XiShouTaiOpen"); OpenObj("XiaoHong3"); Singleton<UIGameManager>.Instance.isGameStart = true; });
    }
}
