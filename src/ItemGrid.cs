using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 道具栏的一格. Pressing a filled slot while the level runs starts a drag: its icon follows the pointer
/// under ItemPack.DragTrans, and the release runs the enterAction of the object the pointer entered.
/// </summary>
public class ItemGrid : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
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

    public Item GetItem()
    {
        return isEmpty ? null : new Item(prop.name, prop.id);
    }

    public Image GetIcon()
    {
        return icon;
    }

    public void TakeAway()
    {
        prop = null;
        isEmpty = true;
        icon.sprite = null;
        icon.gameObject.SetActive(false);
        UIGameManager.Instance.HideItemPack();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (isEmpty || !UIGameManager.Instance.isGameStart)
        {
            return;
        }
        UIGameManager.Instance.currentItemGrid = this;
        // A drag starts with no drop target: a prop entered before the press is not one.
        UIGameManager.Instance.enterAction = null;
        icon.transform.SetParent(ItemPack.Instance.DragTrans);
    }

    /// <summary>
    /// The action runs once, then the icon goes back into its slot and the drag ends.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (UIGameManager.Instance.currentItemGrid != this)
        {
            return;
        }
        UIGameManager.Instance.enterAction?.Invoke();
        icon.transform.SetParent(transform);
        icon.transform.localPosition = Vector3.zero;
        UIGameManager.Instance.currentItemGrid = null;
        UIGameManager.Instance.enterAction = null;
    }
}
