/*
 * On the first tap while input is open, opens the window, enables the AllMoGu Animator and
 * completes the level with a tip after a 2f delay.
 */
using UnityEngine;
using DG.Tweening;

public class WindowsS4 : BaseProp {

    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseImage(GetObj("WindowsClose"));
        OpenObj("WindowsOpen");
        GetObj("AllMoGu").GetComponent<Animator>().enabled = true;
        StartDelety(2f, () => { GameCompelete("", 1f, true, "每天开窗通风，加强空气流通，就能有效避免病毒传染"); });
    }
}
