using UnityEngine;

/// <summary>
/// 可拾取的道具: its id is the item's id in the item data and the album ("Item" + id).
/// </summary>
public class Prop : MonoBehaviour
{
    public int id;
    public Sprite itemSprite;

    public Prop()
    {
    }

    public Prop(string name)
    {
        this.name = name;
    }
}
