/*
 * A mask prop with two one-time item reactions and two click handlers that lose the level.
 * SpeakID.医用酒精 shows the spray and N95, fades this object, then makes N95Area clickable. Id 115
 * plays Jia1 and Jia2 for 0.5 s each, then moves this Prop into ItemPack. Action and ActionS9 show
 * N952 and end in GameOver after one second.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class N95 : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce((int)SpeakID.医用酒精, () =>
        {
            OpenObj("JiuJingPen");
            OpenObj("N95");
            FadeClose(gameObject, () =>
            {
                CloseObj("JiuJingPen");
                OpenImageRaycast(GetObj("N95Area"));
            });
        });

        ConstainIdOnce(115, ()=> 
        {
            // Input is locked for the whole one-second clip and reopened only after the prop is
            // stored.
            UIGameManager.Instance.isGameStart = false;
            OpenObj("Jia1");
            StartDelety(0.5f, () => 
            {
                CloseObj("Jia1");
                OpenObj("Jia2");
                GetComponent<Image>().enabled = false;
                StartDelety(0.5f, () => 
                {
                    CloseObj("Jia2");
                    ItemPack.Instance.PutIn(GetComponent<Prop>());
                    UIGameManager.Instance.isGameStart = true;
    }); 
});
        });
    }

    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;
        // Clicks are ignored while the spray is showing, that is, during the disinfection fade.
        if (GetObj("JiuJingPen").activeSelf) return;

        UIGameManager.Instance.isGameStart = false;
        GetComponent<Image>().enabled = false;
        OpenObj("N952");
        StartDelety(1, () =>
          {
              CloseObj("XiaoHong");
              OpenObj("XiaoHongTake");
              GameOver();
          });
    }

    public void ActionS9()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;

        UIGameManager.Instance.isGameStart = false;
        GetComponent<Image>().enabled = false;
        CloseObj("XiaoHong");
        OpenObj("XiaoHong2");
        OpenObj("N952");
        StartDelety(1, () =>
        {
            CloseObj("XiaoHong2");
            OpenObj("XiaoHongTake");
            GameOver();
        });
    }
}
