/*
 * Asset listing games, each given a name, a URL string and a sprite.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class GameUrl
{

    public string name;
    public string url;
    public Sprite sprite;
}
public class GameUrlGrounp : ScriptableObject
{

    [SerializeField]
    public List<GameUrl> games;

}
