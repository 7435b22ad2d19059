/*
 * Clicking while input is open locks input, sets MenWei on fire, shows Think2 and ends the level
 * in GameOver.
 */
using UnityEngine;

public class Door : BaseProp
{
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;

        UIGameManager.Instance.isGameStart = false;

       CloseObj("MenWei");
       OpenObj("MenWeiFire");
       OpenObj("Think2");
       GameOver(null);
    }
}
