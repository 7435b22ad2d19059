/*
 * Lets two slot objects, AnHao1 and AnHao2, each receive either the XiShou item (id 114) or the
 * N95 item (SpeakID.取口罩), then judges the arrangement when EnterBtn is pressed. The component
 * reads its parent's name to know which slot it serves. A slot accepts an item only while that
 * slot's other item is hidden. EnterBtn wins only when N95_1 and XiShou_2 are both shown, and
 * plays a door sequence before GameCompelete; any other arrangement ends in GameOver.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AnHao : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdRepeat(114, TakeXiShouYe);
        ConstainIdRepeat((int)SpeakID.取口罩, TakeN95);
    }

    void TakeXiShouYe()
    {
        // A parent named anything other than AnHao1 or AnHao2 matches neither branch, so the item
        // is neither taken nor shown.
        if (transform.parent.gameObject.name.Equals("AnHao1") && !GetObj("N95_1").activeSelf)
        {
            TakeAway();
            OpenObj("XiShou_1");
        }

        if (transform.parent.gameObject.name.Equals("AnHao2") && !GetObj("N95_2").activeSelf)
        {
            TakeAway();
            OpenObj("XiShou_2");
        }
    }

    void TakeN95()
    {
        if (transform.parent.gameObject.name.Equals("AnHao1") && !GetObj("XiShou_1").activeSelf)
        {
            TakeAway();
            OpenObj("N95_1");
        }

        if (transform.parent.gameObject.name.Equals("AnHao2") && !GetObj("XiShou_2").activeSelf)
        {
            TakeAway();
            OpenObj("N95_2");
        }
    }

    public void EnterBtn()
    {
        // Input is locked before judging, and neither branch below sets isGameStart back to true.
        UIGameManager.Instance.isGameStart = false;
        CloseImage(GetObj("AnHaoPanel"));

        // Example: N95 in AnHao1 with XiShou in AnHao2 passes; the swapped arrangement or an empty
        // slot fails.
        if (GetObj("N95_1").activeSelf && GetObj("XiShou_2").activeSelf)
        {
            if (SoundManager.Instance != null)
                SoundManager.Instance.PlayEffect(SoundType.AnswerRight);
            CloseObj("Think1");
            OpenObj("Think2");

            StartDelety(1f, () =>
            {
                CloseObj("DoorClose");
                OpenObj("DoorOpen");
                CloseObj("XiaoHong");
                OpenObj("XiaoHong2");

                FadeClose(GetObj("XiaoHong2"), () =>
                {
                    OpenObj("DoorClose");
                    CloseObj("DoorOpen");
                    GameCompelete();
                });
            });
        }
        else
        {
            if (SoundManager.Instance != null)
                SoundManager.Instance.PlayEffect(SoundType.AnswerWrong);
            CloseObj("MenWei");
            OpenObj("MenWeiFire");
            GameOver();
        }
    }
}
