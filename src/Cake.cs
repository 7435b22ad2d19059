/*
 * Handles a tap on the cake while input is open. If XiaoHong is still shown, both mushrooms fade
 * in and the level fails; otherwise XiaoHong3 becomes XiaoHong4 and the level completes with a
 * tip.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class Cake : BaseProp{

	public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        // Clearing the flag ignores every later tap until the outcome plays.
        Singleton<UIGameManager>.Instance.isGameStart = false;
        if (GetObj("XiaoHong").activeSelf)
        {
            GetComponent<Image>().enabled = false;
            // Only the MoGu2 fade has a callback, so the swap to XiaoHongMoGu and GameOver wait
            // for that fade alone.
            OpenObj("Cake"); FadeOpen("MoGu1",null); FadeOpen("MoGu2",()=> {
                CloseObj("XiaoHong");OpenObj("XiaoHongMoGu");GameOver("",2f);
            });
        }
        else
        {
            GetComponent<Image>().enabled = false;
            CloseObj("XiaoHong3");
            OpenObj("XiaoHong4");
            GameCompelete("", 1f, true, "注意个人卫生，勤洗手，用洗手液和清水仔细搓洗20秒以上，手上细菌基本就被消灭啦！没条件也要记得用湿巾或免洗洗手液清洁双手后再吃哟！");
        }
    }
}
