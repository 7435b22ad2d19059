/*
 * Drives the level selection screen. On start it builds one Content page for each of
 * GameManager.maxPage pages, placed 1080 units apart, and it slides their parent left or right to
 * turn pages. The current page is GameManager.multiple, which Content.PlayAni compares with its
 * own contentNum so that only the page shown animates. The screen also opens the config panel with
 * a pop-in and toggles the achievements red point from AchievementManager. For the intro and
 * ending animations it stores a level value and loads the EscapeClass scene.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class ChoicePanel : MonoBehaviour
{
    #region 下一个按钮
    public Button nextBtn;
    #endregion

    #region 上一个按钮
    public Button lastBtn;
    #endregion

    #region 总容器
    public GameObject contentPrefab;
    #endregion

    #region 实例化容器到的位置
    public Transform contentTrans;
    #endregion

    #region 显示index
    public Text text;
    #endregion

    #region 声明单个容器
    public List<Content> contentList = new List<Content>();
    #endregion

    #region 是否能点击下一个
    /// <summary>
    /// Cleared while the page slide runs and set again when it completes, so taps during the 0.5
    /// second move are ignored.
    /// </summary>
    bool isClick = true;
    #endregion

    #region 关卡位置数组
    //关卡的位置
    Vector3 endPosition = new Vector3(-1080, 100, 0);
    Vector3 startPosition = new Vector3(1080, 100f, 0);
    #endregion

    #region 配置按钮
    public Button configBtn;
    #endregion

    #region 配置面板
    public GameObject config;
    #endregion

    public GameObject redPoint;
    //页面成就面板
    public GameObject achievementPanel;


    private void Start()
    {
        // Always starts on page 1; the label and lastBtn are set to match.
        Singleton<GameManager>.Instance.multiple = 1;
        text.text = Singleton<GameManager>.Instance.multiple + "/" + Singleton<GameManager>.Instance.maxPage;
        configBtn.onClick.AddListener(OnConfigBtn);
        lastBtn.gameObject.SetActive(false);


        Init();
        ChangeLevel();
        PlayAni();
    }

    public void OnEnable()
    {
        // Refreshes the achievement data each time the panel is shown, before isHaveNew is read
        // for the red point.
        Singleton<AchievementManager>.Instance.UpdateDta();
        if (Singleton<AchievementManager>.Instance.isHaveNew)
        {
            redPoint.SetActive(true);
        }
        else
        {
            redPoint.SetActive(false);
        }
    }

    #region 初始化容器
    public void Init()
    {
        for (int i = 0; i < Singleton<GameManager>.Instance.maxPage; i++)
        {
            GameObject obj = Instantiate(contentPrefab, contentTrans);
            contentList.Add(obj.GetComponent<Content>());
            obj.GetComponent<Content>().contentNum = i + 1;
            // Page i+1 sits at x = 1080 * i, e.g. page 3 at 2160, so shifting the parent by -1080
            // per page brings page n to x = 0 when the parent started at 0.
            obj.transform.localPosition = new Vector3(1080 * i, 0, 0);
            obj.name = "Content" + (i + 1);
        }
    }
    #endregion

    #region 打开配置页面
    public void OnConfigBtn()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        // Starts scaled to zero with a clear backdrop, and the backdrop is dimmed to half-black
        // only once the scale-up ends. SetUpdate(true) lets the tween run while ConfigPanel holds
        // Time.timeScale at 0.
        config.transform.localScale = Vector3.zero;
        config.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        config.SetActive(true);
        config.transform.DOScale(1, 0.5f).SetUpdate(true).OnComplete(() => config.GetComponent<Image>().color = new Color(0, 0, 0, 0.5f));
    }
    #endregion


    #region  下一页
    public void OnNextBtn()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        if (isClick)
        {
            isClick = false;
            Singleton<GameManager>.Instance.multiple += 1;
            if (Singleton<GameManager>.Instance.multiple > 1)
            {
                lastBtn.gameObject.SetActive(true);
            }

            if (Singleton<GameManager>.Instance.multiple == Singleton<GameManager>.Instance.maxPage)
            {
                nextBtn.gameObject.SetActive(false);
            }
            // Moves relative to the current x, so the target assumes the previous slide has
            // finished, which isClick ensures.
            contentTrans.DOLocalMoveX(contentTrans.localPosition.x - 1080f, 0.5f).OnComplete(() =>
            {
                isClick = true;
            }); ;
            ChangePage();
        }

        // Runs even when the tap was ignored; only the Content whose contentNum equals multiple
        // animates.
        PlayAni();
    }
    #endregion

    #region 上一页
    public void OnLastBtn()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        if (isClick)
        {
            isClick = false;
            Singleton<GameManager>.Instance.multiple -= 1;
            if (Singleton<GameManager>.Instance.multiple == 1)
            {
                lastBtn.gameObject.SetActive(false);
            }

            if (Singleton<GameManager>.Instance.multiple < Singleton<GameManager>.Instance.maxPage && !nextBtn.gameObject.activeSelf)
            {
                nextBtn.gameObject.SetActive(true);
            }

            contentTrans.DOLocalMoveX(contentTrans.localPosition.x + 1080f, 0.5f).OnComplete(() =>
            {
                isClick = true;
            });
            ChangePage();
        }
    }
    #endregion
    #region 返回
    public void OnBackBtn()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        gameObject.SetActive(false);
    }
    #endregion

    #region 改变关卡
    public void ChangeLevel()
    {
        for (int i = 0; i < contentList.Count; i++)
        {
            contentList[i].ChangeLevel();
        }
    }
    #endregion

    #region 关卡出现动画
    public void PlayAni()
    {
        for (int i = 0; i < contentList.Count; i++)
        {
            contentList[i].PlayAni();
        }
    }
    #endregion

    #region 改变页码
    public void ChangePage()
    {
        text.text = Singleton<GameManager>.Instance.multiple + "/" + Singleton<GameManager>.Instance.maxPage;
    }
    #endregion

    #region 打开起床动画
    public void OnStartAni()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        // Stores QBCurrentLevel 0 and the StartAni flag before loading EscapeClass.
        PlayerPrefs.SetInt("QBCurrentLevel", 0);
        PlayerPrefs.SetInt("StartAni", 1);
        SceneManager.LoadScene("EscapeClass");
    }
    #endregion

    #region 打开结局动画
    public void OnEndAni()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        // Stores 25 instead and leaves StartAni as it was.
        PlayerPrefs.SetInt("QBCurrentLevel", 25);
        SceneManager.LoadScene("EscapeClass");
    }
    #endregion

    #region 打开成就按钮
    public void OnAchievementBtn()
    {
        // The new-achievement flag and the red point are cleared only when something new was
        // pending.
        if (Singleton<AchievementManager>.Instance.isHaveNew)
        {
            Singleton<AchievementManager>.Instance.ChangeHaveNew();
            redPoint.SetActive(false);
        }
    }
    #endregion

    public void OnPeopleBtn()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
    }
}
