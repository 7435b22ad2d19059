/*
 * Stores story entries and returns the content of the first entry whose level matches, or the
 * first entry's content when none does.
 */
using UnityEngine;
using System;

[Serializable]
public class JuQingGrounp : ScriptableObject
{
    [SerializeField]
    public JuQingData[] juQingDatas;

    public string GetContent(int level)
    {
        for (int i=0;i< juQingDatas.Length; i++)
        {
            if (juQingDatas[i].level == level)
            {
                return juQingDatas[i].content;
            }
        }
        return juQingDatas[0].content;
    }
}
