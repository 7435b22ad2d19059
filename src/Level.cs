using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 选关按钮: one level button on a Content page, numbered by the page and its place on it.
/// </summary>
public class Level : MonoBehaviour, IPointerClickHandler
{
    public Text text;
    public Image icon;
    public GameObject lockImage;
    int levelNum;

    #region 切换等级
    public void ChangeLevel()
    {
        Content content = transform.parent.GetComponent<Content>();
        levelNum = (content.contentNum - 1) * content.levels.Length + System.Array.IndexOf(content.levels, this) + 1;
        text.text = levelNum.ToString();
        icon.sprite = Singleton<GameManager>.Instance._levelIconGrounp.levelIconGrounp[levelNum - 1];
        lockImage.SetActive(levelNum > Singleton<GameManager>.Instance.currenMaxLevel);
    }
    #endregion

    #region 敲击动画
    public void QiaoAni()
    {
        transform.DOShakeRotation(0.5f, new Vector3(0, 0, 10), 4);
    }
    #endregion

    public void OnPointerClick(PointerEventData eventData)
    {
        if (levelNum > Singleton<GameManager>.Instance.currenMaxLevel)
        {
            return;
        }
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        PlayerPrefs.SetInt(Constant.currentLevel, levelNum);
        SceneManager.LoadScene(Constant.EscapeClassScene);
    }
}
