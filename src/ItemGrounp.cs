/*
 * Holds an array of items and reads from it two ways: GetSprite searches by id, while GetId reads
 * by 1-based position.
 */
using UnityEngine;
using System;

[Serializable]
public class ItemGrounp: ScriptableObject
{
    [SerializeField]
    public ItemData[] itemGrounp;

    /// <summary>
    /// 根据id得到图片
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Sprite GetSprite(int id)
    {
        for (int i=0;i< itemGrounp.Length;i++)
        {
            if (itemGrounp[i].id == id)
            {
                return itemGrounp[i].sprite;
            }
        }
        // When no id matches, the first item's sprite comes back.
        return itemGrounp[0].sprite;
    }

    public int GetId(int id)
    {
        // Position 3 reads itemGrounp[2]; a position past the length gives the first item's id.
        if (id <= itemGrounp.Length)
        {
            return itemGrounp[id - 1].id;
        }
        return itemGrounp[0].id;
    }
}
