/*
 * Forwards pointer entry to EnterAction. For SpeakID.医用酒精, the object sprays itself, fades out and
 * stores tempProp.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MoGu : BaseProp,IPointerEnterHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        EnterAction();
    }
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdRepeat((int)SpeakID.医用酒精, () =>
        {
            TakeJiuJing();
        });
    }

    public void TakeJiuJing()
    {
        TakeAway();
        if (SoundManager.Instance != null)
            SoundManager.Instance.PlayEffect(SoundType.jiuJing);
        OpenObj("JiuJingPen");
        // The spray appears 0.3 units up and to the right of this object.
        GetObj("JiuJingPen").transform.position = transform.position + new Vector3(0.3f, 0.3f);
        // The collider is off during the 0.5 s fade, so the object cannot be hit or used again
        // while it disappears.
        transform.GetComponentInChildren<BoxCollider2D>().enabled = false;
        FadeClose(gameObject, () =>
        {
            if (SoundManager.Instance != null)
                SoundManager.Instance.PlayEffect(SoundType.MoGuXiaoMie);
            CloseObj("JiuJingPen");
            // tempProp goes into ItemPack only after the fade ends.
            ItemPack.Instance.PutIn(tempProp);
        }, 0.5f);
    }
}
