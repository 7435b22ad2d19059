using System;
using UnityEngine;

public class Phone : BaseProp {

    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        // Input stops here, so a second tap cannot complete the level again.
        Singleton<UIGameManager>.Instance.isGameStart = false;
        OpenObj("PhonePanel");
        OpenObj("Phone3");
        // Completes one second after the panel opens, so the phone is on screen first.
        StartDelety(1f, () => { GameCompelete(null); });

    }
}
