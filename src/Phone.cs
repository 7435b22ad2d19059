using System;
using UnityEngine;

public class Phone : BaseProp {

    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = true;
        OpenObj("PhonePanel");
        OpenObj("Phone3");
        // Completes one second after the panel opens, so the phone is on screen first.
        StartDelety(1f, () => { GameCompelete(null); });

    }
}
