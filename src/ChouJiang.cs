/*
 * Resolves a one-shot draw from the shared scene.num. A value above zero shows YiDeng and ends in
 * GameOver after 2.5 s. Zero or less shows WeiZhongJiang and completes the level after 2 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChouJiang : BaseProp
{
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;
        UIGameManager.Instance.isGameStart = false;

        if (UIGameManager.Instance.scene.num > 0)
        {
            OpenObj("YiDeng");
            StartDelety(2.5f, () =>
             {
                 OpenObj("Tip");
                 GameOver();
             });
        }
        else
        {
            OpenObj("WeiZhongJiang");
            StartDelety(2, () =>
              {
                  GameCompelete();
              });
        }
    }
}
