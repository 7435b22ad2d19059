/*
 * Runs once while the game is running: it turns input off, swaps XiaoHong for XiaoHong2 with this
 * Animator playing, and after 2.5 seconds shows XiaoHongMoGu2 and calls GameOver.
 */
using UnityEngine;

public class MoGuS19 : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHong");
        OpenObj("XiaoHong2");
        GetComponent<Animator>().enabled = true;
        StartDelety(2.5f, () =>
        {
            CloseObj("XiaoHong2");
            OpenObj("XiaoHongMoGu2");
            GameOver("",2f,false,null);
        });
    }
}
