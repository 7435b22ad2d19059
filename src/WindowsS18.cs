/*
 * Opens the window once while the game is running: input is turned off, the parent image hidden,
 * MoGu replaced by an animated MoGu2, and after three seconds XiaoHong becomes XiaoHongMoGu and
 * GameOver is called.
 */
using UnityEngine;

public class WindowsS18 : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseImage(transform.parent.gameObject);
        OpenObj("WindowsOpen");
        CloseObj("MoGu");
        OpenImage(GetObj("MoGu2"));
        GetObj("MoGu2").GetComponent<Animator>().enabled = true;
        StartDelety(3, () => 
        {
            CloseObj("XiaoHong");
            OpenObj("XiaoHongMoGu");
            GameOver(null, 2f, false, null);
        });
    }
}
