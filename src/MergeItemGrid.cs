using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 合成格: an item dropped here waits for a second one to merge with (ItemPack.PutInMerge); a tap puts
/// it back into the pack.
/// </summary>
public class MergeItemGrid : MonoBehaviour, IPointerEnterHandler, IPointerClickHandler
{
    public Image icon;
    [HideInInspector]
    public bool isEmpty = true;
    Prop prop;

    public void PutIn(Prop prop)
    {
        this.prop = prop;
        isEmpty = false;
        icon.sprite = prop.itemSprite;
        icon.gameObject.SetActive(true);
    }

    public Prop GetProp()
    {
        return prop;
    }

    public void TakeAway()
    {
        prop = null;
        isEmpty = true;
        icon.sprite = null;
        icon.gameObject.SetActive(false);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (UIGameManager.Instance.currentItemGrid == null)
        {
            return;
        }
        UIGameManager.Instance.enterAction = () => ItemPack.Instance.PutInMerge(UIGameManager.Instance.currentItemGrid.GetProp());
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (isEmpty)
        {
            return;
        }
        // A full pack keeps the item here.
        if (ItemPack.Instance.PutIn(prop, false))
        {
            TakeAway();
        }
    }
}
