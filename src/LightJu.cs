/*
 * Handles two SpeakID reactions. Each one puts the Paper or the White Prop from GetObj into the
 * ItemPack and then hides this object.
 */
using UnityEngine;
using DG.Tweening;

public class LightJu : BaseProp {
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce((int)SpeakID.拿纸灯, () => { Singleton<ItemPack>.Instance.PutIn(GetObj("Paper").GetComponent<Prop>());gameObject.SetActive(false); });
        ConstainIdOnce((int)SpeakID.拿白灯, () => { Singleton<ItemPack>.Instance.PutIn(GetObj("White").GetComponent<Prop>()); gameObject.SetActive(false); });
    }
}
