/*
 * Holds an item's fixed name and id plus a changeable active flag. ToProp builds a Prop from the
 * name alone, and description is never assigned here.
 */
using UnityEngine;

public class Item 
{
    private Item()
    {

    }
    public Item(string name,int id)
    {
        this.name = name;
        this.id = id;
    }
    bool _active = false;
    public readonly int id;
    public readonly string name;           
    public readonly string description;

    public bool active
    {
        get
        {
            return _active;
        }
    }

    public void SetActive(bool state)
    {
        _active = state;
    }
    public Prop ToProp()
    {
        return new Prop(name);
    }
}
