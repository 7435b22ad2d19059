/*
 * Refreshes one page of album icons. Each icon reloads its data and is then hidden if its
 * page-adjusted id exceeds the item count, so a partial last page shows only the remaining slots.
 */
using UnityEngine;

public class ItemContent :MonoBehaviour
{
    public ItemIcon [] achevementIcons;


    public void ChanggeIcon()
    {
        foreach (ItemIcon item in achevementIcons)
        {
            item.ChangeAchievement();
            if (item.GetItemId() > Singleton<ItemManager>.Instance._itemGrounp.itemGrounp.Length)
            {
                item.gameObject.SetActive(false);
             }
            else
            {
                if (!item.gameObject.activeSelf)
                {
                    item.gameObject.SetActive(true);
                }
            }
        }

    }
}
