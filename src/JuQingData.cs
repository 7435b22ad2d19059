/*
 * Holds one story text together with the level it belongs to.
 */
using UnityEngine;
using System;

[Serializable]
public class JuQingData
{
    public int level;
    public string content;
}
