/*
 * Persistent singleton holding settings and progress. Awake runs Init, which reads the saved
 * level, volumes and language from PlayerPrefs and loads the StartGame scene. The language picks
 * one TipDataGrounp from tipDataAll, which GetTip and GetGong search by level, while GetSprite
 * reads the first group. The class also toggles and stores music and effect volumes through
 * SoundManager, raises the unlocked level in Next, looks up merge results for item pairs, and
 * spawns quan at each mouse release.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : PersistentSingleton<GameManager>
{
    /// <summary>
    /// 最大通关的关卡
    /// </summary>		
    public int maxPage;
    /// <summary>
    /// 当前进行的最大
    /// </summary>
    public int currenMaxLevel;
    /// <summary>
    /// 进行几倍的奖励
    /// </summary>
    [HideInInspector]
    public int multiple = 1;
    /// <summary>
    /// 背景音乐
    /// </summary>
    [HideInInspector]
    public float bgm;
    [HideInInspector]
    public float effect;
    /// <summary>
    /// 小提示
    /// </summary>
    public TipDataAll tipDataAll;

    public LevelIconGrounp _levelIconGrounp;
    /// <summary>
    /// Set only by LoadLanguage, and read by GetTip and GetGong.
    /// </summary>
    [HideInInspector]
    public TipDataGrounp _TipDataGrounp;
    public JuQingGrounp _JuQingGrounp;

    public GameObject quan;
    public Transform canvas;

    public Text text;

    /// <summary>
    /// 物品List
    /// </summary>
    public MergeItemGrounp _MergeItemGrounp;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    public void Init()
    {
        Application.targetFrameRate = 60;
        /// 得到当前的关卡
        currenMaxLevel = PlayerPrefs.GetInt("QBcurrentMaxLevel", 3);
        /// 设置语言
        LoadLanguage();
        //攻略
        maxPage = 4;

        // Init loads the StartGame scene, so Reset also sends the player back there. With no
        // stored keys, the level defaults to 3 and both volumes default to 1.
        PlayerPrefs.SetString("OpenPanel", "StartPanel");
        SceneManager.LoadScene("StartGame");

        bgm = PlayerPrefs.GetFloat("Bgm", 1);
        effect = PlayerPrefs.GetFloat("Effect", 1);
    }

    public void LoadLanguage()
    {
        if (PlayerPrefs.HasKey("Language"))
        {
            // A stored code other than CN, CT, EN, JP or KR matches no case and leaves
            // _TipDataGrounp unchanged.
            switch (PlayerPrefs.GetString("Language"))
            {
                case "CN":
                    _TipDataGrounp = tipDataAll.tipDataAll[0];
                    break;
                case "CT":
                    _TipDataGrounp = tipDataAll.tipDataAll[1];
                    break;
                case "EN":
                    _TipDataGrounp = tipDataAll.tipDataAll[2];
                    break;
                case "JP":
                    _TipDataGrounp = tipDataAll.tipDataAll[3];
                    break;
                case "KR":
                    _TipDataGrounp = tipDataAll.tipDataAll[4];
                    break;
            }

        }
        else
        {
            // Without a stored choice, the system language decides; any language not listed falls
            // back to index 2, the EN group.
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[0];
            }
            else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[1];
            }
            else if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[3];
            }
            else if (Application.systemLanguage == SystemLanguage.Korean)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[4];
            }
            else
            {
                _TipDataGrounp = tipDataAll.tipDataAll[2];
            }
        }
    }

    public void Share()
    {
        // Shares a fixed link through the NativeShare component on this object, with the other
        // arguments empty.
        GetComponent<NativeShare>().Share("https://www.taptap.com/app/167317", "", "", "");
    }

    public void ShowAdsVedio(Action mback, Action player = null)
    {
    }

    public void ShowAdsCa()
    {
        AdmobInterface.instance.ShowInterstitialIE();
    }

    public void Comment()
    {
        Application.OpenURL("https://www.taptap.com/app/174689");
    }

    public void OnBgmBtn()
    {
        // Any nonzero value counts as on, so a bgm of 0.5 toggles to 0, and switching back
        // restores 1 rather than 0.5.
        bgm = bgm == 0 ? 1 : 0;
        if (bgm == 0)
        {
            SoundManager.Instance.MuteBgm();
            PlayerPrefs.SetFloat("Bgm", 0);
        }
        else
        {
            SoundManager.Instance.ListenBgm();
            PlayerPrefs.SetFloat("Bgm", 1);
        }

    }

    public void OnEffectBtn()
    {
        effect = effect == 0 ? 1 : 0;
        if (effect == 0)
        {
            SoundManager.Instance.MuteEffect();
            PlayerPrefs.SetFloat("Effect", 0);
        }
        else
        {
            SoundManager.Instance.ListenEffect();
            PlayerPrefs.SetFloat("Effect", 1);
        }
    }

    //进入新的关卡
    public void Next()
    {
        // Progress stops at Constant.MaxLevel, and nothing is saved at the cap.
        if (currenMaxLevel < Constant.MaxLevel)
        {
            currenMaxLevel++;
            PlayerPrefs.SetInt("QBcurrentMaxLevel", currenMaxLevel);
        }
    }

    public void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // One quan is created for each release and placed at the mouse's world position, with
            // z forced to 0.
            GameObject o = Instantiate(quan, canvas, false);
            o.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
        }
    }

    #region 小提示
    public string GetTip(int level)
    {
        // Linear search: the first entry whose Level matches wins, and null means the current
        // language has no tip for that level.
        foreach (TipData tip in _TipDataGrounp.tipDatas)
        {
            if (tip.Level == level)
            {
                return tip.tip;
            }
        }
        return null;
    }

    public Sprite GetSprite(int level)
    {
        // Sprites come from group 0 whatever the language, so only that group needs them.
        foreach (TipData tip in tipDataAll.tipDataAll[0].tipDatas)
        {
            if (tip.Level == level)
            {
                return tip.sprite;
            }
        }
        return null;
    }

    #endregion
    #region 游戏策略

    public string GetGong(int level)
    {
        foreach (TipData tip in _TipDataGrounp.tipDatas)
        {
            if (tip.Level == level)
            {
                return tip.strategy;
            }
        }

        return null;
    }
    #endregion
    #region Item
    /// <summary>
    /// 重置所有东西
    /// </summary>
    public void Reset()
    {
        Init();
        AchievementManager.Instance.Init();
        ItemManager.Instance.Init();
        LocalizationManager.Instance.Init();
    }

    /// <summary>
    /// 查表合成物品
    /// </summary>
    public int MergeResult(int id1, int id2)
    {
        // Returns the mergeId of the first entry that holds the pair in either order, or 0 when
        // none does, so 0 means no recipe.
        for (int i = 0; i < _MergeItemGrounp.mergeItemDatas.Length; i++)
        {
            if (ContainId(_MergeItemGrounp.mergeItemDatas[i].idGrounp, id1, id2))
            {
                return _MergeItemGrounp.mergeItemDatas[i].mergeId;
            }
        }

        return 0;
    }
    bool ContainId(int[] idGrounp, int id1, int id2)
    {
        // Only positions 0 and 1 pair up. With idGrounp {5, 7}, (5, 7) matches at i = 0 and (7, 5)
        // matches at i = 1, while (5, 5) fails. An id at any later index is ignored.
        for (int i = 0; i < idGrounp.Length; i++)
        {
            if (idGrounp[i] == id1)
            {
                if (i == 0 && idGrounp[1] == id2)
                    return true;
                if (i == 1 && idGrounp[0] == id2)
                    return true;
            }
        }
        return false;
    }
    #endregion
    #region 音乐

    //强行修改
    public void ChangeMusicAndEffect(float bgmValue, float effectValue)
    {
        // Sets given volumes instead of toggling, saves both keys, then has SoundManager apply
        // them.
        bgm = bgmValue;
        effect = effectValue;
        PlayerPrefs.SetFloat("Bgm", bgm);
        PlayerPrefs.SetFloat("Effect", effect);
        SoundManager.Instance.ChangeVolume();
    }
    #endregion
}
