/*
 * An answer choice. Id 125 shows Seven and id 124 shows Eight, each only while the other is
 * hidden, so whichever is used first stays. Action closes HuiDaPanel and wins only when this
 * object is named D and Eight is shown. Every other case sets MenWei on fire and ends in GameOver.
 */
using UnityEngine;

public class Page : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();

        ConstainIdRepeat(125, () =>
        {
            if (!GetObj("Eight").activeSelf)
            {
                TakeAway();
                OpenObj("Seven");
            }
        });

        ConstainIdRepeat(124, () =>
        {
            if (!GetObj("Seven").activeSelf)
            {
                TakeAway();
                OpenObj("Eight");
            }
        });
    }

    public void Action()
    {

        if (!UIGameManager.Instance.isGameStart)
            return;

        // Locked before judging; the winning path waits one second, then a fade, before
        // GameCompelete.
        UIGameManager.Instance.isGameStart = false;

        CloseImage(GetObj("HuiDaPanel"));

        if (gameObject.name.Equals("D") && GetObj("Eight").activeSelf)
        {
            CloseObj("Think3");
            OpenObj("Think4");



            OpenObj("DoorOpen");
            CloseObj("DoorClose");
            StartDelety(1, () =>
            {
                CloseObj("XiaoHong");
                OpenObj("XiaoHong3");
                FadeClose(GetObj("XiaoHong3"), () =>
               {
                   GameCompelete();
               });
            });
        }
        else
        {
            CloseObj("MenWei");
            OpenObj("MenWeiFire");
            OpenObj("Think");

            if (SoundManager.Instance)
                SoundManager.Instance.PlayEffect(SoundType.AnswerWrong);

            GameOver(null);
        }
    }
}
