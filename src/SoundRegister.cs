/*
 * Maps a SoundType to an AudioClip by linear search over soundList; the first matching entry wins,
 * and an unregistered type yields null.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundRegister : PersistentSingleton<SoundRegister>
{
    [SerializeField]
    public List<SoundData> soundList;

    public AudioClip GetClip(SoundType soundType)
    {
        foreach (SoundData data in soundList)
        {
            if (data.soundType ==soundType)
            {
                return data.audioClip;
            }
        }

        return null;
    }
}
