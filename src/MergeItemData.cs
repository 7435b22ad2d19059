/*
 * Holds an array of ids, idGrounp, alongside a single mergeId value.
 */
using System;
using UnityEngine;

[Serializable]
public class MergeItemData
{
    public int[] idGrounp;
    public int mergeId;
}
