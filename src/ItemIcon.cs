/*
 * Shows one album slot. Its slot number comes from the GameObject's name and is offset by the
 * current page, then mapped through ItemManager to an item id. The slot is then drawn as either
 * unlocked or locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemIcon : MonoBehaviour 
{
    public Image image;
    public GameObject question;

    [HideInInspector]
    int currentItemId;
    int startId;
    Button btn;
    public ItemPanel itemPanel;
    void Start () 
    {
        ChangeAchievement();
    }

    public void ChangeAchievement()
    {
        if (startId == 0)
        {
            // A name such as "Item5" parses to 5, since int.Parse accepts the leftover space; a
            // startId of 0 means the name has not been parsed yet, so parsing happens once.
            startId = int.Parse(this.gameObject.name.Replace("Item", " "));
        }
        currentItemId = Singleton<ItemManager>.Instance.GetItemId(GetItemId());
        print(currentItemId);
        if (GetItemId() > Singleton<ItemManager>.Instance._itemGrounp.itemGrounp.Length)
        {
            return;
        }
        image.sprite = Singleton<ItemManager>.Instance.GetSpItem(currentItemId);
        if (Singleton<ItemManager>.Instance.ContainsItem(currentItemId))
            OpenItem();
        else
            CloseItem();
    }

    public void CloseItem()
    {
        btn = GetComponent<Button>();
        btn.enabled = false;
        question.SetActive(true);
    }
    public void OpenItem()
    {
        btn = GetComponent<Button>();
        btn.enabled = true;
        question.SetActive(false);
        
    }
    public int GetItemId()
    {
        // Each page holds twelve slots; for example, slot 5 on page 3 gives 5 + 2*12 = 29.
        return startId + (Singleton<ItemManager>.Instance.currentPage - 1) * 12;
    }

    public void Show()
    {
        itemPanel.ShowBigImage(currentItemId);

    }
}
