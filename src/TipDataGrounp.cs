/*
 * Holds an array of clue entries as one ScriptableObject asset.
 */
using UnityEngine;

public class TipDataGrounp: ScriptableObject
{
    public TipData[] tipDatas;
}
