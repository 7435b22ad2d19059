/*
 * Id 123, through ConstainIdOnce, starts a timed fan sequence. Input is locked; after 1 s MenWei's
 * image closes and MenWei3 opens. After 1.5 s more, Xian opens, Cap and MenWei close, and input
 * returns.
 */
using UnityEngine;

public class MenWei : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(123, TakeDian);
    }

    void TakeDian()
    {
        OpenObj("FengShan");
        UIGameManager.Instance.isGameStart = false;
        // The outer delay is kept in scene.fanCoroutine so TiWenJiS15.Action can stop it.
        UIGameManager.Instance.scene.fanCoroutine = StartDelety(1, () =>
        {

            if (SoundManager.Instance != null)
                SoundManager.Instance.PlayEffect(SoundType.FengShan);

            CloseImage(GetObj("MenWei"));
            OpenObj("MenWei3");
            StartDelety(1.5f, () =>
            {
                OpenObj("Xian");
                CloseObj("Cap");
                CloseObj("MenWei");
                UIGameManager.Instance.isGameStart = true;
            });
        });
    }
}
