/*
 * Keeps the album state for item group 0: the page count at twelve items per page, the current
 * page, and the ids the player owns, read from "Item"+id PlayerPrefs keys. UpdateDta rebuilds the
 * owned list from scratch. ContainsItem calls it on every lookup, so keys written elsewhere are
 * picked up at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemManager : Singleton<ItemManager>
{

    public ItemDataAll itemDataAll;

    [HideInInspector]
    public ItemGrounp _itemGrounp;

    [HideInInspector]
    public List<int> haveItem = new List<int>();
    public int maxPage;
    public int currentPage=1;
    public int itemNum;
    public int itemNumAll;
    protected override void Awake()
    {
        base.Awake();
        Init();
    }
    public void Init()
    {
        currentPage = 1;
        _itemGrounp = itemDataAll.itemDataAll[0];
        // This rounds up: 25 items give 25/12+1 = 3 pages, while 24 items give 2.
        if (_itemGrounp.itemGrounp.Length % 12 > 0)
        {
            maxPage = _itemGrounp.itemGrounp.Length / 12 + 1;
        }
        else
        {
            maxPage = _itemGrounp.itemGrounp.Length / 12;
        }
        itemNumAll = _itemGrounp.itemGrounp.Length;
        UpdateDta();
    }

    public void UpdateDta()
    {
                haveItem.Clear();
        itemNum = 0;
        foreach (var item in _itemGrounp.itemGrounp)
        {
            if (PlayerPrefs.HasKey("Item" + item.id))
            {
                haveItem.Add(item.id);
                itemNum++;

            }
            
        }
    }

    public bool ContainsItem(int id)
    {
        UpdateDta();
        foreach (var item in haveItem)
        {
            if (item == id) return true;
        }
        return false;
    }


    public int GetItemId(int id)
    {
        return _itemGrounp.GetId(id);
    }


    /// <summary>
    /// This always reads group 0, the same group that Init assigns to _itemGrounp.
    /// </summary>
    public Sprite GetSpItem(int id)
    {
        return itemDataAll.itemDataAll[0].GetSprite(id);
    }
 }
