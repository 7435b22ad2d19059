/*
 * Serializable asset holding two integer fields, level and sprite, and nothing else.
 */
using UnityEngine;
using System;
[Serializable]
public class LevelIcon : ScriptableObject
{
    public int level;
    public int sprite;
}
