/*
 * Opens the door on a tap and moves a character to XiaoHongEnd over 1.5 seconds. The level fails
 * if XiaoHong is active; otherwise XiaoHongDai fades out and the level completes with a tip.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DoorS2 : BaseProp
{

    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        GetComponent<Image>().enabled = false;
        OpenObj("DoorOpen");
        if (GetObj("XiaoHong").activeSelf)
        {
            GetObj("XiaoHong").transform.DOMove(this.GetObj("XiaoHongEnd").transform.position, 1.5f).OnComplete(() => { CloseImage(GetObj("XiaoHong")); CloseObj("MoGu"); OpenObj("XiaoHongMoGu"); GameOver("", 2f); });
        }
        else
        {
            // The door closes and this image is shown again only inside the fade callback, right
            // before GameCompelete.
            GetObj("XiaoHongDai").transform.DOMove(this.GetObj("XiaoHongEnd").transform.position, 1.5f).OnComplete(() => { FadeClose(GetObj("XiaoHongDai"), () => { CloseObj("DoorOpen"); GetComponent<Image>().enabled = true; GameCompelete("", 2f, true, "蘑菇病毒肆虐，出门一定要戴好口罩做好防护哟！"); }, 1f, true); });
        }
    }

}
