/*
 * Stores an array of merge entries as one ScriptableObject asset.
 */
using UnityEngine;
using System;

[Serializable]
public class MergeItemGrounp : ScriptableObject
{
    [SerializeField]
    public MergeItemData[] mergeItemDatas;
}
