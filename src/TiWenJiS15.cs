/*
 * Two click handlers, each of which locks input and hides this object's image. Action stops any
 * pending fan sequence started by MenWei, picks a losing picture from which MenWei object is
 * active, and ends in GameOver. Action_2 plays a timed door sequence and completes the level.
 */
using UnityEngine;
using UnityEngine.UI;
public class TiWenJiS15 : BaseProp
{
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;
        UIGameManager.Instance.isGameStart = false;

        GetComponent<Image>().enabled = false;


        // Stopping fanCoroutine keeps MenWei's delayed steps from swapping pictures during this
        // sequence.
        if (UIGameManager.Instance.scene.fanCoroutine != null)
            StopCoroutine(UIGameManager.Instance.scene.fanCoroutine);

        // An active MenWei means the fan sequence has not removed it; otherwise the MenWei3 state
        // is used.
        if (GetObj("MenWei").activeSelf)
        {
            CloseObj("MenWei");
            OpenObj("MenWei2");
            StartDelety(1, () =>
            {
                CloseObj("MenWei2");
                OpenObj("MenWei2Fire");

                GameOver();
            });
        }
        else
        {
            CloseObj("MenWei3");
            OpenObj("MenWei4");

            // ShouTao2 and ShouTao3 are added only when ShouTao is already showing.
            if (GetObj("ShouTao").activeSelf)
            {
                OpenObj("ShouTao2");
                OpenObj("ShouTao3");
            }

            StartDelety(1, () =>
            {
                CloseObj("MenWei4");
                OpenObj("MenWei4Fire");

                GameOver();
            });
        }


    }

    public void Action_2()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;
        UIGameManager.Instance.isGameStart = false;

        GetComponent<Image>().enabled = false;

        CloseObj("MenWei3");
        OpenObj("MenWei5");
        // Timeline: Think at 1 s, the door opens at 3 s, and XiaoHong3 appears at 4 s and fades;
        // then the door closes and the level completes.
        StartDelety(1, () =>
        {
            OpenObj("Think");

            StartDelety(2, () =>
            {
                CloseObj("MenWei5");
                OpenObj("MenWei3");
                CloseObj("Think11");

                CloseObj("DoorClose");
                OpenObj("DoorOpen");

                StartDelety(1, () =>
                 {
                     CloseObj("XiaoHong");
                     OpenObj("XiaoHong3");
                     FadeClose(GetObj("XiaoHong3"), () =>
                    {
                        CloseObj("DoorOpen");
                        OpenObj("DoorClose");
                        GameCompelete();
                    });

                 });
            });
        });




    }
}
