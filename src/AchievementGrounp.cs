/*
 * Stores an array of achievement entries as one ScriptableObject asset.
 */
using UnityEngine;
using System;

[Serializable]
public class AchievementGrounp : ScriptableObject
{
    [SerializeField]
    public AchievementData[] achievementGrounps;
}
