/*
 * Pairs a SoundType value with an AudioClip in one serializable entry.
 */
using UnityEngine;
using System;

[Serializable]
public class SoundData
{
    [SerializeField]
    public SoundType soundType;
    public AudioClip audioClip;
}
