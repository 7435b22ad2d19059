/*
 * Describes one item by id, name, image name and sprite, and gathers item groups into one asset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class ItemData
{
    public int id; //道具的id
    public string itemName;  //道具的名字
    public string itemImageName; //道具的名字文档
    public Sprite sprite; //道具的图片
}

[Serializable]
public class ItemDataAll : ScriptableObject
{
    [SerializeField]
    public List<ItemGrounp> itemDataAll;
}
