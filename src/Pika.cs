/*
 * Clicking while input is open swaps XiaoHong for XiaoHong2. After one second it shows
 * XiaoHong2Dian, plays BeiDian and ends in GameOver.
 */
using UnityEngine;

public class Pika : BaseProp
{
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;

        CloseObj("XiaoHong");
        OpenObj("XiaoHong2");
        StartDelety(1, () =>
        {
            CloseObj("XiaoHong2");
            OpenObj("XiaoHong2Dian");

            if (SoundManager.Instance != null)
                SoundManager.Instance.PlayEffect(SoundType.BeiDian);

            GameOver(null);
        });
    }
}
