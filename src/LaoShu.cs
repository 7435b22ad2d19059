/*
 * Drives a scene with one script placed on several objects, each reacting only when its own name
 * matches. The two click handlers lock input, walk XiaoHong2 to XiaoHong2End over one second, and
 * end in GameOver with different pictures and sounds. Id 119 on LaoShu1 plays frames LaoShu2 to
 * LaoShu4. Id 120 on LaoShu4 moves that object's Prop into ItemPack.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LaoShu : BaseProp
{
    public void ActionMaoGuShu()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;

        // Set before the tween so that other click handlers checking isGameStart ignore clicks
        // during the walk.
        UIGameManager.Instance.isGameStart = false;

        CloseObj("XiaoHong");
        OpenObj("XiaoHong2");

        GetObj("XiaoHong2").transform.DOMove(GetObj("XiaoHong2End").transform.position, 1).OnComplete(() =>
        {
            // This object's image is hidden once the walk ends, so LaoShu5 replaces it.
            GetComponent<Image>().enabled = false;
            OpenObj("LaoShu5");

            StartDelety(1, () =>
            {
                CloseObj("XiaoHong2");
                OpenObj("XiaoHong2MoGu");
                GameOver();
            });
        });
    }

    public void ActionPiKa()
    {
        if (!UIGameManager.Instance.isGameStart)
            return;

        UIGameManager.Instance.isGameStart = false;

        CloseObj("XiaoHong");
        OpenObj("XiaoHong2");
        GetObj("XiaoHong2").transform.DOMove(GetObj("XiaoHong2End").transform.position, 1).OnComplete(() =>
        {
            StartDelety(1, () =>
            {
                CloseObj("XiaoHong2");
                OpenObj("XiaoHong2Dian");

                if (SoundManager.Instance != null)
                    SoundManager.Instance.PlayEffect(SoundType.BeiDian);

                GameOver();
            });
        });
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdRepeat(119, () =>
        {
            if (gameObject.name.Equals("LaoShu1"))
            {
                TakeAway();
                GetComponent<Image>().enabled = false;
                OpenObj("LaoShu2");
                // Each frame lasts 0.5 s, so LaoShu4 appears one second after the item is used.
                StartDelety(0.5f, () => 
                {
                    CloseObj("LaoShu2");
                    OpenObj("LaoShu3");
                    StartDelety(0.5f, () =>
                    {
                        CloseObj("LaoShu3");
                        OpenObj("LaoShu4");
                    });
                });
            }
        });

        ConstainIdRepeat(120, () =>
        {
            if (gameObject.name.Equals("LaoShu4"))
            {
                TakeAway();
                ItemPack.Instance.PutIn(GetComponent<Prop>());
                gameObject.SetActive(false);
            }
        });
    }
}
