/*
 * Handles medical alcohol used on a mushroom, branching on this object's name. On MoGu, the spray
 * fades the mushroom, plays Boom and fails the level with a tip. On MoGu2 or any other name, the
 * mushroom fades, the JiuJing Prop is put into the ItemPack and input reopens.
 */
using UnityEngine;
using DG.Tweening;

public class MoGu1 : BaseProp {
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdRepeat((int)SpeakID.医用酒精, TakeJiuJing);
    }

    void TakeJiuJing()
    {
        // Input closes before any branch runs. Only the MoGu2 branch and the default branch reopen
        // it, and they do so inside their fade callbacks, so taps during the fade are ignored.
        Singleton<UIGameManager>.Instance.isGameStart = false;
        TakeAway();
        if (gameObject.name.Equals("MoGu"))
        {
            OpenObj("JiuJingPen1");
            if(Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.jiuJing);
            }
            // The Boom sound, the Boom object and GameOver all wait for this fade's callback.
            FadeClose(gameObject, () =>
            {
                if (Singleton<SoundManager>.Instance != null)
                {
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.Boom);
                }
                CloseObj("JiuJingPen1"); OpenObj("Boom"); GameOver("",1f,true,"温馨提示：医用酒精也是酒精的一种，燃点较低，不建议喷洒使用，尤其在有明火或静电的地方。");
            },1f);
            
        }
        else if (gameObject.name.Equals("MoGu2"))
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.jiuJing);
            }
            OpenObj("JiuJingPen2");
            FadeClose(gameObject, () =>
            {
                if (Singleton<SoundManager>.Instance != null)
                {
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.MoGuXiaoMie);
                }
                // JiuJing goes into the ItemPack here, after TakeAway ran at the start of the
                // method, and only then does input reopen.
                CloseObj("JiuJingPen2"); Singleton<ItemPack>.Instance.PutIn(GetObj("JiuJing").GetComponent<Prop>()); Singleton<UIGameManager>.Instance.isGameStart=true;
            },1f,true);
        }
        else
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.jiuJing);
            }
            OpenObj("JiuJingPen3");
            FadeClose(gameObject, () =>
            {
                if (Singleton<SoundManager>.Instance != null)
                {
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.MoGuXiaoMie);
                }
                // Same ending as the MoGu2 branch, using JiuJingPen3 for the spray.
                CloseObj("JiuJingPen3"); Singleton<ItemPack>.Instance.PutIn(GetObj("JiuJing").GetComponent<Prop>()); Singleton<UIGameManager>.Instance.isGameStart=true;
            },1f,true);
        }
        
        
    }
}
