/*
 * Keeps a list of text assets together in one ScriptableObject asset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class LanguageData : ScriptableObject
{
    [SerializeField]
    public List<TextAsset> textAssets;
}
