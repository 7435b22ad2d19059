/*
 * Keeps a list of level icon sprites together in one asset.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
[Serializable]
public class LevelIconGrounp : ScriptableObject
{
    [SerializeField]
    public List<Sprite> levelIconGrounp;
}
