/*
 * Reacts to four SpeakID values on one of two bins, told apart by object name. YiYongLaJi accepts
 * TakeN95 and fails on TakeMoGu, while Laji accepts TakeZhi and TakeLingShi. Each accepted item
 * raises the shared scene.num, and the level completes when the count reaches 4.
 */
using UnityEngine;
using DG.Tweening;

public class LaJiS9 : BaseProp {

    public override void PlayAction()
    {
        base.PlayAction();
        // All four reactions are registered on both bins, and each handler checks the name, so the
        // handler does nothing on the other bin.
        ConstainIdRepeat((int)SpeakID.取蘑菇拿到口罩, TakeMoGu);
        ConstainIdRepeat((int)SpeakID.取口罩, TakeN95);
        ConstainIdRepeat((int)SpeakID.取纸活, TakeZhi);
        ConstainIdRepeat((int)SpeakID.取灵蕈, TakeLingShi);
    }

    void TakeMoGu()
    {
        if (gameObject.name.Equals("YiYongLaJi"))
        {
            TakeAway();
            // Input closes before the 1f delay, so no other tap is handled before GameOver.
            Singleton<UIGameManager>.Instance.isGameStart = false;
            OpenObj("N95Break2");StartDelety(1f, () => { OpenObj("MoGu2"); CloseObj("XiaoHong");OpenObj("XiaoHongMoGu");GameOver(null);});
        }
    }
    void TakeN95()
    {
        if (gameObject.name.Equals("YiYongLaJi"))
        {
            TakeAway(); OpenObj("N95"); Singleton<UIGameManager>.Instance.scene.num++;
            // With num at 3 before this item, the increment makes 4, input closes and
            // GameCompelete runs.
            if (Singleton<UIGameManager>.Instance.scene.num >= 4)
            {
                Singleton<UIGameManager>.Instance.isGameStart = false;
                GameCompelete();
            }
        }
        
    }
    void TakeZhi()
    {
        if (gameObject.name.Equals("Laji"))
        {
            TakeAway(); OpenObj("Zhi2");Singleton<UIGameManager>.Instance.scene.num++;
            if (Singleton<UIGameManager>.Instance.scene.num >= 4)
            {
                Singleton<UIGameManager>.Instance.isGameStart = false;
                GameCompelete();
            }
        }
        
    }
    void TakeLingShi()
    {
        print(gameObject.name);
        if (gameObject.name.Equals("Laji"))
        {
            TakeAway(); OpenObj("LingShi2");
            Singleton<UIGameManager>.Instance.scene.num++;
            if (Singleton<UIGameManager>.Instance.scene.num >= 4)
            {
                Singleton<UIGameManager>.Instance.isGameStart = false;
                GameCompelete();
            }
        }
        
    }
}
