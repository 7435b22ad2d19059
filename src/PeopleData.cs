/*
 * Pairs a name with a sprite, and lists these pairs in a ScriptableObject asset that Unity
 * serializes.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PeopleData
{

    public string name;
    public Sprite sprite;
    
}

[System.Serializable]
public class PeopleDataGrounp : ScriptableObject
{
    [SerializeField]
    public List<PeopleData> peoplesList;
}
