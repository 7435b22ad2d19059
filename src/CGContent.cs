/*
 * Shows one page of the CG gallery. ChangeCG reads the current page from AchievementManager, shows
 * that page's sprite, and covers it with the question mark until that CG is unlocked.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CGContent : MonoBehaviour
{
    //全部的图片
    public Image image;
    //问号
    public GameObject question;
    //cg的id
    [HideInInspector]
    int cgId;
    //开始的id
    int startId;

    Button btn;

    public AchievementPanel achievementPanel;

    public Sprite[] sprites;
    private void Start()
    {
        ChangeCG();
    }

    public void ChangeCG()
    {
        cgId = GetAchevementId();
        // Pages above maxCGPage return early and keep the previous sprite.
        if(cgId > Singleton<AchievementManager>.Instance.maxCGPage)
        {
            return;
        }
        // Pages count from 1, so page 3 uses sprites[2] and the unlock key "CG3".
        image.sprite = sprites[cgId - 1];
        Debug.Log(name+":"+cgId);
        if (Singleton<AchievementManager>.Instance.ContainsCG("CG"+cgId))
        {
            OpenAchievement();
        }
        else
        {
            CloseAchievement();
        }
    }


    #region 关闭关卡
    public void CloseAchievement()
    {
        question.SetActive(true);
    }
    #endregion

    #region 打开关卡
    public void OpenAchievement()
    {
        question.SetActive(false);

    }
    #endregion

    #region 获取关卡id
    public int GetAchevementId()
    {
        return Singleton<AchievementManager>.Instance.currentCGPage;
    }
    #endregion
}
