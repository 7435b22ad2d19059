/*
 * Keeps the game's audio across scenes with two music sources and one effect source. Awake runs
 * the base singleton setup first, then copies the volumes stored on GameManager into all three
 * sources. The play methods fetch clips from SoundRegister by SoundType and do nothing when that
 * registry is absent.
 */
using UnityEngine;

public class SoundManager : PersistentSingleton<SoundManager>
{
    public AudioSource bgm;
    public AudioSource bgm2;
    public AudioSource effect;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    public void Init()
    {
        ChangeVolume();
    }
    
    /// <summary>
    /// All effects share one source, so a new effect replaces the clip of one that is still
    /// playing.
    /// </summary>
    public void PlayEffect(SoundType soundType)
    {
        if (Singleton<SoundRegister>.Instance!=null)
        {
            effect.clip = Singleton<SoundRegister>.Instance.GetClip(soundType);
            effect.Play();
        }
        
    }
    
    /// <summary>
    /// Muting and unmuting set fixed levels, 0.5 for music and 0.6 for effects, rather than the
    /// GameManager values that ChangeVolume applies.
    /// </summary>
    public void MuteBgm()
    {
        bgm.volume = 0;
        bgm2.volume = 0;
    }
    public void ListenBgm()
    {
        bgm.volume = 0.5f;
        bgm2.volume = 0.5f;
    }
    
    public void MuteEffect()
    {
        effect.volume = 0;
    }
    public void ListenEffect()
    {
        effect.volume = 0.6f;
    }

    /// <summary>
    /// Loop is set after Play, on the same source, so it applies to the clip just started.
    /// </summary>
    public void PlayBgm(SoundType soundType , bool isLoop = false)
    {
        if (Singleton<SoundRegister>.Instance!=null)
        {
            bgm.clip = Singleton<SoundRegister>.Instance.GetClip(soundType);
            bgm.Play();
            bgm.loop = isLoop;
        }
      
    }
    
    public void PlayBgm2(SoundType soundType , bool isLoop = false)
    {
        if (Singleton<SoundRegister>.Instance!=null)
        {
            bgm2.clip = Singleton<SoundRegister>.Instance.GetClip(soundType);
            bgm2.Play();
            bgm2.loop = isLoop;
        }
      
    }
    
    public void PauseBgm2()
    {
        bgm2.Pause();
    }

    public  void ChangeVolume()
    {
      
            bgm.volume=  Singleton<GameManager>.Instance.bgm;
            bgm2.volume=  Singleton<GameManager>.Instance.bgm;
            effect.volume = Singleton<GameManager>.Instance.effect;
        
        
    }
}
