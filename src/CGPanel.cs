/*
 * Pages through the CG gallery by alternating two CGContent panels. The shown panel slides out
 * while the other is placed off screen and slides to the centre, and then the incoming panel is
 * refreshed for the new page. The current page lives in AchievementManager.currentCGPage, which
 * CGContent reads in ChangeCG. Next and previous buttons are hidden at the last and first page,
 * and the label shows the current page over the maximum.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CGPanel : MonoBehaviour
{

    //个是第一个
    public Transform content1;
    public Transform content2;
    //对话框控制按钮
    public GameObject lastBtn, nextBtn;

    /// <summary>
    /// True while content1 is the panel at the centre; each page turn flips it.
    /// </summary>
    bool isContent1 = true;
    //是否点击
    bool isClick = false;
    //对话框index
    public Text text;
    //关卡的位置
    Vector3 endPosition = new Vector3(-1080, 100, 0);
    /// <summary>
    /// Right-hand off-screen slot, mirroring endPosition on the left of the centre (0, 100); OnNext
    /// brings pages in from here and OnLast sends them out to it.
    /// </summary>
    Vector3 startPosition = new Vector3(1080, 100f, 0);
    int achievementId = 0;

    public Text CGNum;

    public void Start()
    {
        content1.localPosition = new Vector3(0, 100f, 0);
        content2.localPosition = startPosition;
        ChangePage();
        lastBtn.SetActive(false);
    }

    void Init()
    {
    }

    /// <summary>
    /// Opening the gallery always starts back at page 1, with its label and buttons.
    /// </summary>
    public void OnEnable()
    {
        Singleton<AchievementManager>.Instance.currentCGPage = 1;
        ChangeLevel();
        CGNum.text = Singleton<AchievementManager>.Instance.currentCGPage.ToString() + "/" + Singleton<AchievementManager>.Instance.maxCGPage;
        lastBtn.SetActive(false);
        nextBtn.SetActive(Singleton<AchievementManager>.Instance.maxCGPage > 1);
        ChangePage();
    }

    #region 下一个
    public void OnNext()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        Singleton<AchievementManager>.Instance.currentCGPage++;
        if (Singleton<AchievementManager>.Instance.currentCGPage > 1)
        {
            lastBtn.gameObject.SetActive(true);
        }

        if (Singleton<AchievementManager>.Instance.currentCGPage == Singleton<AchievementManager>.Instance.maxCGPage)
        {
            nextBtn.gameObject.SetActive(false);
        }

        if (isContent1)
        {
            isClick = false;
            // The incoming panel is snapped to the right before both move, so it always slides in
            // from that side whatever its last position.
            content2.localPosition = startPosition;
            content1.DOLocalMove(endPosition, 0.3f).OnComplete(() =>
            {
                isClick = true;
            });

            content2.DOLocalMove(new Vector3(0, 100, 0), 0.3f).OnComplete(() =>
            {
                isClick = true;
            });
            isContent1 = false;
        }
        else
        {
            isClick = false;
            content1.localPosition = startPosition;
            content2.DOLocalMove(endPosition, 0.3f);
            content1.DOLocalMove(new Vector3(0f, 100f, 0f), 0.3f).OnComplete(() =>
            {
                isClick = true;
            });
            isContent1 = true;
        }

        // Called after isContent1 is flipped, so ChangeCG refreshes the panel sliding in, not the
        // one leaving.
        ChangeLevel();
        ChangePage();
    }
    #endregion

    #region 上一个
    public void OnLast()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        Singleton<AchievementManager>.Instance.currentCGPage--;
        if (Singleton<AchievementManager>.Instance.currentCGPage == 1)
        {
            lastBtn.gameObject.SetActive(false);
        }

        // The next button is restored once the page falls below the maximum, e.g. when stepping
        // back from page 5 of 5 to page 4.
        if (Singleton<AchievementManager>.Instance.currentCGPage < Singleton<AchievementManager>.Instance.maxCGPage && !nextBtn.gameObject.activeSelf)
        {
            nextBtn.gameObject.SetActive(true);
        }

        if (isContent1)
        {
            isClick = false;
            // Mirror of OnNext: the incoming panel starts on the left and the outgoing one slides
            // out to the right.
            content2.localPosition = endPosition;
            content1.DOLocalMove(startPosition, 0.3f).OnComplete(() =>
            {
                isClick = true;
            });

            content2.DOLocalMove(new Vector3(0, 100, 0), 0.3f).OnComplete(() =>
            {
                isClick = true;
            }); 
            isContent1 = false;
        }
        else
        {
            isClick = false;
            content1.localPosition = endPosition;
            content2.DOLocalMove(startPosition, 0.3f);
            content1.DOLocalMove(new Vector3(0f, 100f, 0f), 0.3f).OnComplete(() =>
            {
                isClick = true;
            });
            isContent1 = true;
        }
        ChangeLevel();
        ChangePage();
    }
    #endregion

    #region 改变等级
    public void ChangeLevel()
    {
        if (isContent1)
        {
            content1.GetComponent<CGContent>().ChangeCG();
        }
        else
        {
            content2.GetComponent<CGContent>().ChangeCG();
        }
    }
    #endregion

    #region 改变页面编号
    public void ChangePage()
    {
        text.text = Singleton<AchievementManager>.Instance.currentCGPage + "/" + Singleton<AchievementManager>.Instance.maxCGPage;
    }
    #endregion
}
