/*
 * Opens the door once while the game is running, then after two seconds picks the outcome by
 * whether XiaoHong is still shown: the fire and failure objects with input turned back on, or game
 * completion.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorS18 : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        // Clearing the flag first makes repeated taps during the two-second delay return early.
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("Think");
        GetComponent<Image>().enabled = false;
        OpenObj("DoorOpen");
        OpenObj("MenWei");
        //门打开
        StartDelety(2, () =>
        {
            if (GetObj("XiaoHong").activeSelf)
            {
                CloseObj("MenWei");
                OpenObj("MenWeFire");
                Singleton<UIGameManager>.Instance.isGameStart = true;
                OpenObj("faile");
            }
            else
            {
                OpenObj("Think2");
                GameCompelete("", 2f, true, "实在避免不了碰面，一定要做好防护措施哟！");
            }
        });
    }
}
