/*
 * Manages the inventory bar of item grids and a merge slot. PutIn marks the item as collected in
 * PlayerPrefs and, if no grid is empty, refuses it with a short scaled warning. Otherwise it may
 * open the pickup tip panel and places the prop in the first empty grid. PutInMerge either moves
 * the dragged item into the merge slot or combines it with the slot's item through
 * GameManager.MergeResult. The other methods query or remove grid contents.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class ItemPack : Singleton<ItemPack>
{
    public ItemGrid[] itemGrids;
    public MergeItemGrid mergeItem;
    public Transform DragTrans;
    public GameObject tip;
    bool isShow = false;

    private void Start()
    {

        // The bar hides itself at start; the overload that takes isShowTip makes it active again
        // when an item is added.
        gameObject.SetActive(false);
    }

    public bool PutIn(Prop prop, Action backCall = null)
    {

        // The collected key is written before the space check, so an item refused by a full pack
        // still counts as collected in the album.
        if (!ItemManager.Instance.ContainsItem(prop.id))
        {
            PlayerPrefs.SetInt("Item" + prop.id, 1);
            ItemManager.Instance.UpdateDta();
        }

        if (!ItemPackNnm())
        {
            OpenTip();
            // Invoke calls CloseTip by name after one second of scaled time.
            Invoke("CloseTip", 1);
            return false;
        }

        

        print(prop.id);
            // Unlike the other overload, this one always opens the tip panel and never reactivates
            // the bar.
            UIGameManager.Instance.OpenTipPanel(prop.itemSprite,backCall);

        

        // Grids fill in array order, earliest empty first; the final false is reached only when no
        // grid is empty.
        for (int i = 0; i < itemGrids.Length; i++)
        {
            if (itemGrids[i].isEmpty)
            {
                itemGrids[i].PutIn(prop);

                return true;

            }

        }
        return false;
    }

    public bool PutIn(Prop prop, bool isShowTip,Action backCall = null)
    {
        if (!ItemManager.Instance.ContainsItem(prop.id))
        {
            PlayerPrefs.SetInt("Item" + prop.id, 1);
            ItemManager.Instance.UpdateDta();
        }
        if (!ItemPackNnm())
        {
            OpenTip();
            Invoke("CloseTip",1);
            return false;
        }

        if (isShowTip)
        {
            UIGameManager.Instance.OpenTipPanel(prop.itemSprite,backCall);
        }
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        for (int i = 0; i < itemGrids.Length; i++)
        {
            if (itemGrids[i].isEmpty)
            {
                itemGrids[i].PutIn(prop);
                return true;

            }

        }

        return false;
    }

    public void PutInMerge (Prop prop)
    {
        if (mergeItem.isEmpty)
        {
            mergeItem.PutIn(prop);
            // Once the dragged item sits in the merge slot, it leaves its grid.
            UIGameManager.Instance.currentItemGrid.TakeAway();
        }
        else
        {
            // A result above 0 is the merged item's id; 0 or less means the pair does not merge,
            // and both items stay where they are.
            int mergeId = GameManager.Instance.MergeResult(mergeItem.GetProp().id, UIGameManager.Instance.currentItemGrid.GetItem().id);
            if (mergeId > 0)
            {
                var mergeProp = new Prop();
                mergeProp.id = mergeId;
                // A merged item shows the picture of its own id, as props and album items share ids.
                mergeProp.itemSprite = ItemManager.Instance.GetSpItem(mergeProp.id);

                // Removal comes before PutIn so the merged item can take a freed grid. Only the
                // dragged item is removed: the merge slot's item left its grid on entering the slot.
                ItemPack.Instance.RemveItem(UIGameManager.Instance.currentItemGrid.GetItem().id);

                ItemPack.Instance.PutIn(mergeProp);
                mergeItem.TakeAway();

                
                // When a tutorial object exists, a finished merge stores the "S8F" key and hides
                // the tutorial.
                if (Tutorial.Instance != null)
                {
                    
                        
                    PlayerPrefs.SetInt("S8F",1);

                    Tutorial.Instance.gameObject.SetActive(false);
                }
            }
            else
            {
                return;
            }
        }
    }

    public void OpenTip()
    {

        // isShow stops a repeat call from restarting the scale-in while the warning is showing; it
        // is cleared only when CloseTip's tween completes.
        if (!isShow)
        {
            isShow = true;
            tip.transform.localScale = Vector3.zero;
            tip.SetActive(true);
            tip.transform.DOScale(1, 0.5f);
        }
    }
    
    public void CloseTip()
    {
        tip.transform.DOScale (0, 0.5f).OnComplete(() =>
        {
            isShow = false;
            tip.SetActive(false);
        });
    }

    public bool HaveItem()
    {
        foreach (ItemGrid item in itemGrids)
        {
            if (item.GetItem() != null)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsContainsItem(string itemName = null, Prop prop = null)
    {
        if (string.IsNullOrEmpty(itemName))
        {
            return false;
        }
        foreach (ItemGrid item in itemGrids)
        {
            if (item.GetItem() != null && item.GetItem().name == itemName)
            {
                // A name match swaps that item for prop through the first PutIn overload, so the
                // tip panel opens for the new item.
                item.TakeAway();

                PutIn(prop);

                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// An id of 0 counts as no item; unlike the name overload, this one only reports presence and
    /// changes nothing.
    /// </summary>
    public bool IsContainsItem(int id = 0, Prop prop = null)
    {
        if (id == 0)
        {
            return false;
        }
        foreach (ItemGrid item in itemGrids)
        {
            if (item.GetItem() != null && item.GetItem().id == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// This removes every grid holding the id, whereas RemveItem stops after the first match.
    /// </summary>
    public void RemveAllItem(int id)
    {
        foreach (ItemGrid item in itemGrids)
        {
            if (item.GetItem() != null && item.GetItem().id == id)
            {
                item.TakeAway();

            }
        }
        
    }

    public void RemveItem(int id)
    {
        foreach (ItemGrid item in itemGrids)
        {
            if (item.GetItem() != null && item.GetItem().id == id)
            {
                item.TakeAway();

                return;
            }
        }
        return;
    }

    public bool ItemPackNnm()
    {
        foreach (ItemGrid item in itemGrids)
        {
            if (item.isEmpty )
            {
                return true;
            }
        }
        return false;
    }

    public int HaveItemNum(int id)
    {
        int num = 0;
        foreach (ItemGrid item in itemGrids)
        {
            if (!item.isEmpty && item.GetItem().id == id)
            {
                num++;
            }
        }
        return num;
    }
}
