/*
 * One page of levels: ChangeLevel refreshes every Level in it, while PlayAni plays their QiaoAni
 * only when contentNum equals the page GameManager.multiple currently selects.
 */
using UnityEngine;

public class Content : MonoBehaviour
{
    #region 一个容器的级道
    public Level[] levels;
    #endregion

    #region 容器的编号
    public int contentNum;
    #endregion

    #region 切换等级
    public void ChangeLevel()
    {
        foreach (Level level in levels)
        {
            level.ChangeLevel();
        }
    }
    #endregion

    #region 播放动画
    public void PlayAni()
    {
        if (contentNum == Singleton<GameManager>.Instance.multiple)
        {
            foreach (Level level in levels)
            {
                level.QiaoAni();
            }
        }
    }
    #endregion
}
