/*
 * Describes one clue by id, level, title, content, image name and sprite, and gathers clue groups
 * into one asset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class TipData
{
    public int id; //线索Id
    public int Level;   //那一关的线索
    public string tip;  //线索标题
    public string strategy; //线索内容
    public string strategyImageName;   //线索的图片名字
    public Sprite sprite;   //线索的图片
}

[Serializable]
public class TipDataAll : ScriptableObject
{
    [SerializeField]
    public List<TipDataGrounp> tipDataAll;
}
