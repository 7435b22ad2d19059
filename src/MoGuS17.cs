/*
 * Lets this prop react to item ids 128 and 129; each path shows a pen, fades in a mask, swaps N952
 * for N953 and fades the prop out over three seconds. Only TakeLan then shakes Doctor and
 * XiaoHong3 and ends the game with both shown fallen.
 */
using DG.Tweening;
using UnityEngine;

public class MoGuS17 : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        /// 装蓝消毒液
        ConstainIdOver(128, TakeLan);
        /// 装淡蓝消毒液
        ConstainIdOnce(129, TakeDanLan);
    }

    /// <summary>
    /// 蓝消毒液试验
    /// </summary>
    private void TakeLan()
    {
        OpenObj("LanPen");
        FadeOpen("LanMask", null, 3);
        CloseObj("N952");
        OpenObj("N953");
        // The shakes start in the fade callback, so they wait for the three-second fade; only the
        // XiaoHong3 shake's completion swaps in the fallen figures.
        FadeClose(gameObject,
            () =>
            {
                CloseObj("LanPen");
                GetObj("N953").GetComponent<Animator>().enabled = true;
                GetObj("Doctor").transform.DOShakeRotation(2f, new Vector3(0, 0, 5), 4);
                GetObj("XiaoHong3").transform.GetChild(1).DOShakeRotation(2f, new Vector3(0, 0, 5), 4)
                .OnComplete(()=> 
                {
                    //倒下小人
                    CloseObj("Doctor");
                    CloseObj("XiaoHong3");
                    OpenObj("DoctorDown");
                    OpenObj("XiaoHong3Down");
                    GameOver("", 2f, true, "84……喷洒……稀释……");
                });
            }
        , 3);
    }

    /// <summary>
    /// 淡蓝消毒液试验
    /// </summary>
    private void TakeDanLan()
    {
        OpenObj("DanLanPen");
        FadeOpen("DanLaMask", null, 3);
        CloseObj("N952");
        OpenObj("N953");
        FadeClose(gameObject, 
            () => 
            {
                CloseObj("DanLanPen");
                GetObj("N953").GetComponent<Animator>().enabled = true;
            }
        , 3,true);
    }
}
