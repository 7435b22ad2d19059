/*
 * Base behaviour for clickable puzzle props. It tags the object for interaction and wraps calls to
 * the UIGameManager singleton, so subclasses can show, hide, fade and shake named images and check
 * or consume the item held in the current inventory grid. It can also end the level as failed or
 * completed. Subclasses override PlayAction, and EnterAction registers it with the manager as the
 * pending enterAction. GameOver and GameCompelete set isOver, after which FadeClose(string) fades
 * images but no longer hides them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(EventTrigger))]
public class BaseProp : MonoBehaviour
{
    /// <summary>
    /// Prop of the matching grid item, stored by ConstainIdRepeat for subclasses; it stays
    /// unchanged when the id does not match.
    /// </summary>
    protected Prop tempProp;
    /// <summary>
    /// Set by GameOver or GameCompelete and never cleared here; while true, FadeClose(string) fades
    /// but does not hide its image.
    /// </summary>
    bool isOver = false;
    protected virtual void Start()
    {
        gameObject.tag = "Interaction";
    }

    public GameObject GetObj(string name)
    {
        return Singleton<UIGameManager>.Instance.GetObj(name);
    }

    #region 打开一个图片
    /// <summary>
    /// 打开一个图片
    /// </summary>
    /// <param name="name"></param>
    public void OpenObj(string name, bool isShake = false)
    {
        Singleton<UIGameManager>.Instance.OpenObj(name);
        if (isShake)
        {
            SimpleShake(name);
        }
    }
    #endregion

    #region 关闭一个图片
    /// <summary>
    /// 关闭一个图片
    /// </summary>
    /// <param name="name"></param>
    public void CloseObj(string name)
    {
        Singleton<UIGameManager>.Instance.CloseObj(name);
    }
    #endregion

    #region 从物体中将物体拿走
    public void TakeAway()
    {
        Singleton<UIGameManager>.Instance.currentItemGrid.TakeAway();
    }
    #endregion

    #region 物品栏中的物体包含这个物体只触发一次
    public void ConstainIdOnce(int id, System.Action play = null)
    {
        // Each test short-circuits, so an empty grid or a grid without an item skips the callback;
        // on a match the item is taken from the grid before play runs.
        if (Singleton<UIGameManager>.Instance.currentItemGrid != null && Singleton<UIGameManager>.Instance.currentItemGrid.GetItem() != null && Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == id)
        {
            TakeAway();
            play?.Invoke();
            play = null;
        }
    }
    #endregion

    #region 物品栏中的物体包含这个物体能触发多次
    public void ConstainIdRepeat(int id, System.Action play = null)
    {
        if (Singleton<UIGameManager>.Instance.currentItemGrid != null && Singleton<UIGameManager>.Instance.currentItemGrid.GetItem() != null && Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == id)
        {
            // Unlike ConstainIdOnce, the item stays in the grid, so the same item can trigger this
            // again on a later call.
            tempProp = Singleton<UIGameManager>.Instance.currentItemGrid.GetProp();
            play?.Invoke();
            play = null;
        }
    }
    #endregion

    #region 消耗并游戏结束
    public void ConstainIdOver(int id, System.Action play = null)
    {
        if (Singleton<UIGameManager>.Instance.currentItemGrid != null && Singleton<UIGameManager>.Instance.currentItemGrid.GetItem() != null && Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == id)
        {
            TakeAway();
            // isGameStart is cleared before play runs, so the callback already sees the level as
            // stopped.
            Singleton<UIGameManager>.Instance.isGameStart = false;
            play?.Invoke();
            play = null;
        }
    }
    #endregion



    #region 点击物体进入小游戏
    public void EnterAction()
    {
        // Replaces any previously registered action, leaving only this prop's PlayAction, and
        // records this object's instance id alongside it.
        Singleton<UIGameManager>.Instance.enterAction = null;
        Singleton<UIGameManager>.Instance.enterAction = PlayAction;
        Singleton<UIGameManager>.Instance.enterId = gameObject.GetInstanceID();
    }
    #endregion

    #region 子类重写PlayAction
    public virtual void PlayAction()
    {
        if (Singleton<UIGameManager>.Instance.isGameStart)
        {

        }
    }
    #endregion

    #region 游戏结束
    /// <summary>
    /// With isShowTip the tip appears after timer seconds and name is ignored; the wait runs on the
    /// level screen, so a prop that has hidden itself still ends the level. Otherwise the manager is
    /// called at once with a fixed 2 and timer is ignored.
    /// </summary>
    public void GameOver(string name = null, float timer = 2f, bool isShowTip = false, string content = null)
    {
        isOver = true;
        if (isShowTip)
        {
            Singleton<UIGameManager>.Instance.StartCoroutine(Delety(timer, () =>
            {
                Singleton<UIGameManager>.Instance.gameTip.Show(content, true);
            }));
        }
        else
        {
            Singleton<UIGameManager>.Instance.GameOver(name, 2);
        }
    }
    #endregion

    #region 游戏成功
    public void GameCompelete(string name = null, float timer = 2f, bool isShowTip = false, string content = null)
    {
        // Mirrors GameOver: with isShowTip the tip appears after timer seconds with false as its
        // second argument; otherwise the manager is called at once with name and a fixed 2.
        isOver = true;
        if (isShowTip)
        {
            Singleton<UIGameManager>.Instance.StartCoroutine(Delety(timer, () =>
            {
                Singleton<UIGameManager>.Instance.gameTip.Show(content, false);
            }));
        }
        else
        {
            Singleton<UIGameManager>.Instance.GameCompelete(name, 2);
        }
    }
    #endregion

    #region 关闭指定图片的点击
    public void CloseImage(GameObject obj)
    {
        if (obj.GetComponent<CanvasGroup>() == null)
        {
            obj.AddComponent<CanvasGroup>();
        }
        Singleton<UIGameManager>.Instance.CloseImage(obj.GetComponent<CanvasGroup>());
    }
    #endregion

    #region 打开指定图片的点击
    public void OpenImage(GameObject obj)
    {
        // No CanvasGroup is added here, so this expects one to be present already, for example
        // from CloseImage or FadeOpen.
        Singleton<UIGameManager>.Instance.OpenImage(obj.GetComponent<CanvasGroup>());
    }
    #endregion

    #region 打开指定图片的射线
    public void OpenImageRaycast(GameObject obj)
    {
        Singleton<UIGameManager>.Instance.OpenImageRaycast(obj);
    }
    #endregion

    #region 延时
    protected System.Collections.IEnumerator Delety(float timer, System.Action play)
    {
        // WaitForSeconds uses scaled time, so the wait stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(timer);
        play?.Invoke();
    }

    protected Coroutine StartDelety(float timer, System.Action play)
    {
        // Runs on this prop, so disabling or destroying it stops the wait; GameOver starts Delety
        // on the manager instead.
        return StartCoroutine(Delety(timer, play));
    }
    #endregion

    #region 关闭指定图片的射线
    public void CloseImageRaycast(GameObject obj)
    {
        Singleton<UIGameManager>.Instance.CloseImageRaycast(obj);
    }
    #endregion

    #region 指定图片的淡入
    /// <summary>
    /// Fades the Image from Constant.alpha back to the alpha it had before, e.g. an image at 0.8
    /// fades up to 0.8 rather than to 1; one left at 0 by FadeClose fades up to 1.
    /// </summary>
    public void FadeOpen(string name, System.Action action = null, float timer = 1f)
    {
        float alpha = GetObj(name).GetComponent<Image>().color.a;
        if (alpha == 0)
        {
            alpha = 1;
        }
        // The starting color is set before OpenObj, so the image is shown at Constant.alpha rather
        // than at its old alpha.
        GetObj(name).GetComponent<Image>().color = Constant.alpha;
        OpenObj(name);
        GetObj(name).GetComponent<Image>().DOFade(alpha, timer).OnComplete(() =>
        {
            action?.Invoke();
        });
    }

    public void FadeOpen(GameObject obj, System.Action action = null, float timer = 1f)
    {
        if(obj.GetComponent<CanvasGroup>() == null)
        {
            obj.AddComponent<CanvasGroup>();
        }
       // The current group alpha is the fade target; a CanvasGroup that was just added starts at
       // 1, so it fades from 0 to 1.
       float alpha = obj.GetComponent<CanvasGroup>().alpha;
        obj.GetComponent<CanvasGroup>().alpha = 0f;
        obj.SetActive(true);
        obj.GetComponent<CanvasGroup>().DOFade(alpha, timer).OnComplete(() =>
        {
            action?.Invoke();
        });
    }
    #endregion

    #region 指定图片的淡出
    public void FadeClose(string name, System.Action action = null, float timer = 1f, bool isHide = true)
    {
        if (!string.IsNullOrEmpty(name))
        {
            // Nothing happens for a null or empty name; on completion, action runs before the
            // image is hidden.
            GetObj(name).GetComponent<Image>().DOFade(0f, timer).OnComplete(() =>
            {
                print(32111);
                action?.Invoke();
                if (isHide && !isOver)
                {
                    CloseObj(name);
                }
            });
        }
    }

    public void FadeClose(GameObject obj, System.Action action = null, float timer = 1f, bool isHide = true)
    {
        if (obj.GetComponent<CanvasGroup>() == null)
        {
            obj.AddComponent<CanvasGroup>();
        }
        // Same as the string overload but driven by the group alpha, and hiding depends only on
        // isHide, not on isOver.
        obj.GetComponent<CanvasGroup>().DOFade(0f, timer).OnComplete(() =>
        {
            action?.Invoke();
            if (isHide)
            {
                obj.SetActive(false);
            }
        });
    }
    #endregion

    #region 指定图片的震动
    public void SimpleShake(string name)
    {
        // Shakes for 0.5 seconds along x only, with strength 50, vibrato 4 and randomness 90, no
        // snapping, and the shake fading out.
        GetObj(name).transform.DOShakePosition(0.5f, new Vector3(50, 0, 0), 4, 90, false, true);
    }
    #endregion
}
