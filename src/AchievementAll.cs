/*
 * Holds every achievement group asset together in one serializable list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class AchievementAll : ScriptableObject
{
    [SerializeField]
    public List<AchievementGrounp> achievement;
}
