using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Ui管理器
/// </summary>
public class UIGameManager : Singleton<UIGameManager>
{
    /// <summary>
    /// 其他画布
    /// </summary>
    public CanvasScaler otherCanvas;
    #region 隐藏物体管理
    /// <summary>
    /// 全部游戏对象
    /// </summary>
    [HideInInspector]
    public GameObject[] gameObjects;
    #endregion
    /// <summary>
    /// 提示面板
    /// </summary>
    public GameObject tipPanel;
    /// <summary>
    /// 正在使用的道具
    /// </summary>
    public ItemGrid currentItemGrid;
    /// <summary>
    /// 破案系统
    /// </summary>
    public event InitHandle m_InitHandle;

    /// <summary>
    /// 进入游戏事件
    /// </summary>
    public System.Action enterAction;
    /// <summary>
    /// 进入的id
    /// </summary>
    [HideInInspector]
    public int enterId;

    /// <summary>
    /// 游戏关卡面板
    /// </summary>
    public GameObject[] gamePanelArray;
    /// <summary>
    /// 当前的游戏面板
    /// </summary>
    private UnityEngine.GameObject currentBg;
    /// <summary>
    /// 当前关卡
    /// </summary>
    [HideInInspector]
    public int currentLevel;

    /// <summary>
    /// 通关面板
    /// </summary>
    public GameObject SuccessPanel;
    /// <summary>
    /// 失败面板
    /// </summary>
    public GameObject FailedPanel;
    /// <summary>
    /// 道具栏父节点
    /// </summary>
    public GameObject ItemPack;
    /// <summary>
    /// 游戏中
    /// </summary>
    public bool isGameStart;
    /// <summary>
    /// 位置数组
    /// </summary>
    public Vector3[] imagePosition;
    /// <summary>
    /// 左边按钮
    /// </summary>
    public GameObject leftBtn;
    /// <summary>
    /// 右边按钮
    /// </summary>
    public GameObject rightBtn;
    

    /// <summary>
    /// 标题
    /// </summary>
    public GameObject title;
    /// <summary>
    /// 当前位置
    /// </summary>
    [HideInInspector]
    public int currentPosition;
    /// <summary>
    /// 失败时的GameOver
    /// </summary>
    public Image gameOverImage;
    /// <summary>
    /// 通关时做循环
    /// </summary>
    public Image gameCompleteImage;
    /// <summary>
    /// 加载界面
    /// </summary>
    public GameObject loadPanel;
    /// <summary>
    /// 线索
    /// </summary>
    public GameObject getTipPanel;
    /// <summary>
    /// 显示当前关卡
    /// </summary>
    public Text levelText;
    /// <summary>
    /// 场景中的text
    /// </summary>
    public Text text;
    /// <summary>
    /// 当前场景的信息
    /// </summary>
    [HideInInspector]
    public Scene scene;
    [HideInInspector] private bool isNew;
    public GameObject successIsNew;
    public GameObject failedIsNew;
    public GameObject notComplete;
    private Vector3 lastPoint = Vector3.zero;
    /// <summary>
    /// 是否能够点击(防止在点击的时候多次点击)
    /// </summary>
    private bool isClick = true;
    /// <summary>
    /// 新手教程的panel
    /// </summary>
    public GameObject TutorialPanel;
    /// <summary>
    /// 是否是新游戏
    /// </summary>
    public GameObject first;
    public GameObject over;
    #region 生成游戏结果的结果
    /// <summary>
    /// 生成通关的距离
    /// </summary>
    public Transform showLittlePanelTrans;
    public Success success;
    public Failed failed;
    public GameTip gameTip;
    public NextHua nextHua;
    #endregion
    /// <summary>
    /// Start reads the saved level, chooses the scene panel, and sets up buttons, canvas and labels
    /// in that order, because Init and the button logic depend on the scene chosen here.
    /// </summary>
    void Start()
    {
        if (Singleton<GameManager>.Instance != null)
        {
            Singleton<GameManager>.Instance.canvas = transform;
            Singleton<GameManager>.Instance.text = text;
        }
        if (AdmobInterface.instance != null) {
            AdmobInterface.instance.ShowBanner();
        }
        isGameStart = true;
        currentLevel = PlayerPrefs.GetInt("QBCurrentLevel", 1);
        // Level 0 with StartAni is the wake-up sequence and 25 the ending: each opens its own panel.
        if (currentLevel == 0 && PlayerPrefs.HasKey("StartAni") || currentLevel == 25)
        {
            if (currentLevel == 0)
            {
                first.SetActive(true);
            }
            else
            {
                over.SetActive(true);
            }
            return;
        }
        if (!PlayerPrefs.HasKey("First"))
        {
            loadPanel.SetActive(true);
        }
        else
        {
            loadPanel.SetActive(true);
        }
        ShowJuQing();
        // && binds tighter than ||, so level 21 always shows the tutorial, while level 1 shows it
        // only until the tutorial key is saved.
        if (!PlayerPrefs.HasKey("QBTutorial") && currentLevel == 1 || currentLevel == 21)
        {
            TutorialPanel.SetActive(true);
            currentLevel = 21;
        }
        // The level number is 1-based, so level 21 needs at least 21 entries in gamePanelArray.
        scene = gamePanelArray[currentLevel - 1].GetComponent<Scene>();
        scene.Init();
        imagePosition = scene.movePos;
        // Cut levels have no sliding views, so both arrows are hidden; other levels open on view 0
        // with only the right arrow shown.
        if (scene.levelType == LevelType.Cut)
        {
            rightBtn.gameObject.SetActive(false);
            leftBtn.gameObject.SetActive(false);
        }
        else
        {
            rightBtn.SetActive(true);
            leftBtn.SetActive(false);
        }
        InitCanvas();
        Init();
        if(Singleton<SoundManager>.Instance != null)
        Singleton<SoundManager>.Instance.PlayBgm(SoundType.bgm, true);
        TDGAMission.OnBegin(currentLevel.ToString());
    }

    /// <summary>
    /// 初始化画布参数
    /// </summary>
    void InitCanvas()
    {
        float width = 1080.0f;
        float height = 1920.0f;
        float deviceWidth = Screen.width;
        float deviceHeight = Screen.height;
        // With a 1080 by 1920 reference, a 1080 by 2400 screen gives 0.45, which is below 0.5625,
        // so the canvas matches width.
        float ratio = width / height;
        float deviceRatio = deviceWidth / deviceHeight;
        CanvasScaler s = GetComponent<CanvasScaler>();
        if (deviceRatio > ratio)
        {
            s.matchWidthOrHeight = 1;
            otherCanvas.matchWidthOrHeight = 1;
        }
        else
        {
            s.matchWidthOrHeight = 0;
            otherCanvas.matchWidthOrHeight = 0;
        }
    }

    /// <summary>
    /// 初始化关卡
    /// </summary>
    void Init()
    {
        tipPanel.gameObject.SetActive(true);
        ItemPack.gameObject.SetActive(true);
        // A saved language choice takes priority over the system language; only CN gets the
        // Chinese level label, and level 21 always shows the localized tutorial label.
        if (PlayerPrefs.HasKey("Language"))
        {
            if (PlayerPrefs.GetString("Language") == "CN")
            {
                if (currentLevel == 21)
                {
                    levelText.text = Singleton<LocalizationManager>.Instance.
                        GetValue("Tutorial");
                }
                else
                {
                    levelText.text = "第" + currentLevel + "关";
                }
            }
            else
            {
                if (currentLevel == 21)
                {
                    levelText.text = Singleton<LocalizationManager>.Instance.
                        GetValue("Tutorial");
                }
                else
                {
                    levelText.text = Singleton<LocalizationManager>.Instance.
                            GetValue("Level") + currentLevel;
                }
            }
        }
        else
        {
            if (Application.systemLanguage == SystemLanguage.Chinese ||
                Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                if (currentLevel == 21)
                {
                    levelText.text = Singleton<LocalizationManager>.Instance.
                        GetValue("Tutorial");
                }
                else
                {
                    levelText.text = "第" + currentLevel + "关";
                }
            }
            else
            {
                if (currentLevel == 21)
                {
                    levelText.text = Singleton<LocalizationManager>.Instance.
                        GetValue("Tutorial");
                }
                else
                {
                    levelText.text = Singleton<LocalizationManager>.Instance.
                          GetValue("Level") + currentLevel;
                }
            }
        }
        // Subscribers run after the level text is set, once per scene load.
        if (m_InitHandle != null)
        {
            m_InitHandle();
        }
    }
    public void ChangeBg(GameObject bg)
    {
        currentBg = bg;
    }
    /// <summary>
    /// 打开剧情面板
    /// </summary>
    public void ShowJuQing()
    {
        loadPanel.GetComponent<JuQingPanel>().Show();
    }
    /// <summary>
    /// 加载第几关
    /// </summary>
    public void LoadLevel()
    {
        // Every panel is hidden first so that only the current level's panel stays active.
        for (int i = 0; i < gamePanelArray.Length; i++)
        {
            if (gamePanelArray[i].activeSelf)
            {
                gamePanelArray[i].SetActive(false);
            }
        }
        foreach (var item in gamePanelArray)
        {
            item.gameObject.SetActive(false);
        }
        gamePanelArray[currentLevel - 1].SetActive(true);
        // Only non-Cut levels reset the background to the first view position.
        if (gamePanelArray[currentLevel - 1].GetComponent<Scene>().levelType != LevelType.Cut)
        {
            currentBg = scene.GetBg();
            currentPosition = 0;
            currentBg.transform.localPosition = imagePosition[0];
        }

    }
    /// <summary>
    /// 显示鼠标图片
    /// </summary>
    private void Update()
    {
        if (isGameStart)
        {
#if UNITY_EDITOR
            // A developer's key: it clears every save, so it works only in the editor.
            if (Input.GetKeyDown(KeyCode.D))
            {
                PlayerPrefs.DeleteAll();
            }
#endif
            if (currentItemGrid != null)
            {
                if (isGameStart)
                {
                   // The dragged item icon follows the pointer in world space, lifted by 0.2 units
                   // so the finger does not hide it.
                   currentItemGrid.GetIcon().transform.position =
                        new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
                        Camera.main.ScreenToWorldPoint(Input.mousePosition).y + 0.2f);
                }
            }
        }
    }
    /// <summary>
    /// 打开提示面板
    /// </summary>
    /// <param name="itemSprite"></param>
    /// <param name="mBack"></param>
    public void OpenTipPanel(Sprite itemSprite, System.Action mBack = null)
    {
        // The item pack is shown again, since HideItemPack may have hidden it when it ran out of
        // items.
        if (!ItemPack.activeSelf)
        {
            ItemPack.SetActive(true);
        } 
        tipPanel.GetComponent<TipPanel>().ChangeItemImage(itemSprite);
        tipPanel.GetComponent<TipPanel>().RegistAction(mBack);
        tipPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// 游戏失败
    /// </summary>
    /// 
    public void GameOver(string achievementName = null, float timer = 2)
    {
        if (!string.IsNullOrEmpty(achievementName))
        {
            ChangeIsNew(achievementName);
        }
        // Failed receives the name even when it is null or empty; only ChangeIsNew is skipped in
        // that case.
        failed.GetFailed(achievementName);
        StartCoroutine(Delety(FailedPanel, timer));
    }

    //等待一段时间后显示面板
    IEnumerator Delety(GameObject panel, float timer)
    {
        yield return new WaitForSeconds(timer);
        if (Singleton<SoundManager>.Instance != null)
            Singleton<SoundManager>.Instance.bgm2.Pause();
        if (panel.name == "Success")
        {
            if (Singleton<SoundManager>.Instance != null)
                Singleton<SoundManager>.Instance.PlayBgm(SoundType.GameCompelter, false);
            // Random.Range with ints excludes 5, giving values 1 to 4, so a success shows an
            // interstitial about one time in four unless AdsAndTip is set.
            if (!PlayerPrefs.HasKey("AdsAndTip") && Random.Range(1, 5) >= 4)
                if (AdmobInterface.instance != null)
                    AdmobInterface.instance.ShowInterstitialIE();
        }
        else
        {
            if (Singleton<SoundManager>.Instance != null)
                Singleton<SoundManager>.Instance.PlayBgm(SoundType.GameOver, false);

            // On failure an interstitial is shown every time unless AdsAndTip is set.
            if (!PlayerPrefs.HasKey("AdsAndTip"))
                if (AdmobInterface.instance != null)
                    AdmobInterface.instance.ShowInterstitialIE();
        }
        panel.SetActive(true);
    }

    /// <summary>
    /// 下一关
    /// </summary>
    public void Next()
    {
        if(Singleton<SoundManager>.Instance != null)
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        AdmobInterface.instance.RemoveRect();
        AdmobInterface.instance.ShowBanner();
        // Level 20 is the last one, so finishing it returns to the level select screen instead of
        // wrapping around.
        if (currentLevel + 1 > Constant.MaxLevel)
        {
            OnBackBtn();
            return;
        }
        currentLevel++;
        if (Constant.MaxLevel < currentLevel)
        {
            currentLevel = 1;
        }
        PlayerPrefs.SetInt("QBCurrentLevel", currentLevel);
        // The next level is saved before the scene reloads, and Start reads it back from
        // QBCurrentLevel.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// 游戏通关
    /// </summary>
    /// <param name="achievementName"></param>
    /// <param name="timer"></param>
    public void GameCompelete(string achievementName = null, float timer = 2)
    {
        if (!string.IsNullOrEmpty(achievementName))
        {
            ChangeIsNew(achievementName);
        }

        // The per-level key makes GameManager.Next run only on the first clear of each level.
        if (!PlayerPrefs.HasKey("QBComplete" + currentLevel))
        {
            if (Singleton<GameManager>.Instance != null)
                Singleton<GameManager>.Instance.Next();
            PlayerPrefs.SetInt("QBComplete" + currentLevel, 0);
        }
        StartCoroutine(Delety(SuccessPanel, timer));
    }

    /// <summary>
    /// 打开CanvasGroup
    /// </summary>
    /// <param name="canvas"></param>
    public void OpenImage(CanvasGroup canvas)
    {
        canvas.alpha = 1;
        canvas.interactable = true;
        canvas.blocksRaycasts = true;
    }

    /// <summary>
    /// 关闭CanvasGroup
    /// </summary>
    /// <param name="canvas"></param>
    public void CloseImage(CanvasGroup canvas)
    {
        canvas.alpha = 0;
        canvas.interactable = false;
        canvas.blocksRaycasts = false;
    }
    public void Reset()
    {
        if (Singleton<SoundManager>.Instance != null)
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        AdmobInterface.instance.RemoveRect();
        AdmobInterface.instance.ShowBanner();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }
    /// <summary>
    /// 如果不存在东西就隐藏
    /// </summary>
    public void HideItemPack()
    {
        if (!ItemPack.GetComponent<ItemPack>().HaveItem())
        {
            ItemPack.SetActive(false);
        }
    }

    /// <summary>
    /// 点击左边按钮
    /// </summary>
    public void OnLeft()
    {
        if (Singleton<SoundManager>.Instance != null)
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        if (!isGameStart)
        {
            return;
        }
        if (isClick)
        {
            isClick = false;
            rightBtn.SetActive(false);
            leftBtn.SetActive(false);
            currentPosition--;
            // Input is locked and both arrows are hidden until the move ends; OpenLefrOrRightBtn
            // then unlocks input and sets the arrows again.
            scene.bg.transform.DOLocalMove(imagePosition[currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(OpenLefrOrRightBtn);
        }
    }
    /// <summary>
    /// 打开左右按钮
    /// </summary>
    public void OpenLefrOrRightBtn()
    {
        isClick = true;
        // The arrows are reset only for General levels, so other types keep whatever state they
        // already have.
        if (scene.levelType == LevelType.General)
        {
            if (currentPosition == 0)
            {
                leftBtn.gameObject.SetActive(false);
                rightBtn.gameObject.SetActive(true);
            }
            else if (currentPosition >= imagePosition.Length - 1)
            {
                rightBtn.gameObject.SetActive(false);
                leftBtn.gameObject.SetActive(true);
            }
            else
            {
                if (!rightBtn.activeSelf)
                {
                    rightBtn.gameObject.SetActive(true);
                }
                if (!leftBtn.activeSelf)
                {
                    leftBtn.gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// 点击右边按钮
    /// </summary>
    public void OnRight()
    {
        if (Singleton<SoundManager>.Instance != null)
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        if (!isGameStart)
        {
            return;
        }
        if (isClick)
        {
            isClick = false;
            rightBtn.SetActive(false);
            leftBtn.SetActive(false);
            currentPosition++;
            // The index is not bounded here; it relies on the right arrow being hidden at the last
            // position.
            scene.bg.transform.DOLocalMove(imagePosition[currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(OpenLefrOrRightBtn);
        }
    }
    public void ChangeBgPosition(int num)
    {
        if (currentPosition == num)
            return;
        // The index is clamped to 0 to 3, so imagePosition needs at least four entries for a
        // General level.
        currentPosition = Mathf.Clamp(num, 0, 3);
        scene.bg.transform.DOLocalMove(imagePosition[currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(OpenLefrOrRightBtn);
    }
    /// <summary>
    /// 点击返回按钮
    /// </summary>
    public void OnBackBtn()
    {
        if (Singleton<SoundManager>.Instance != null)
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        AdmobInterface.instance.RemoveRect();
        AdmobInterface.instance.ShowBanner();
        // This tells the StartGame scene which panel to open when it loads.
        PlayerPrefs.SetString("OpenPanel","ChoicePanel");
        SceneManager.LoadScene("StartGame");
    }

    /// <summary>
    /// 打开面板
    /// </summary>
    /// <param name="panel"></param>
    public void OpenPanel(GameObject panel)
    {
        AdmobInterface.instance.RemoveRect();
        AdmobInterface.instance.ShowBanner();
        // The backdrop stays clear while the panel scales up, then turns half-transparent black.
        // SetUpdate(true) keeps the scaling running while the time scale is zero.
        panel.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        panel.transform.localScale = Vector3.zero;
        panel.SetActive(true);
        panel.transform.DOScale(1, 0.5f).SetUpdate(true).OnComplete(() =>
        {
            panel.GetComponent<Image>().color = new Color(0, 0, 0, 0.5f);
        });
    }
    /// <summary>
    /// 关闭面板
    /// </summary>
    /// <param name="panel"></param>
    public void ClosePanel(GameObject panel)
    {
        if (Singleton<SoundManager>.Instance != null)
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.CloseWindows);
        panel.SetActive(false);
    }

    /// <summary>
    /// 点击分享
    /// </summary>
    public void OnShare()
    {
        if (Singleton<SoundManager>.Instance != null)
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        Singleton<GameManager>.Instance.Share();
    }

    public void HidePlayer()
    {
        scene.HidePlayer();
    }

    /// <summary>
    /// 修改NEW
    /// </summary>
    /// <param name="name"></param>
    public void ChangeIsNew(string name)
    {
        // An achievement that is not yet recorded gets its key stored as 1 and shows the NEW
        // markers on both result panels.
        if (!Singleton<AchievementManager>.Instance.ContainsAchievement(name))
        {
            PlayerPrefs.SetInt(name, 1);
            successIsNew.SetActive(true);
            failedIsNew.SetActive(true);
        }
    }

    /// <summary>
    /// 得到对象
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject GetObj(string name)
    {
       return scene.GetObj(name);
    }

    /// <summary>
    /// 关闭物体
    /// </summary>
    /// <param name="name"></param>
    public void CloseObj(string name)
    {
        scene.CloseObj(name);
    }

    /// <summary>
    /// 打开物体
    /// </summary>
    /// <param name="name"></param>
    public void OpenObj(string name)
    {
        scene.OpenObj(name);
    }

    /// <summary>
    /// 打开物体点击
    /// </summary>
    /// <param name="obj"></param>
    public void OpenImageRaycast(GameObject obj)
    {
        obj.GetComponent<Image>().raycastTarget =true;
    }

    public void CloseImageRaycast(GameObject obj)
    {
        obj.GetComponent<Image>().raycastTarget = false;
    }

    public delegate void InitHandle();
}
