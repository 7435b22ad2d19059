/*
 * Moves or fades a UI element when its public methods are called, and both do nothing unless
 * UIGameManager reports play as running. Move slides moveTransform to the local position of pos.
 * When that tween ends, it shows items, turns raycasts on and then off through UIGameManager, and
 * finally hides items, in that order. Fade fades the Image on pos to transparent and then
 * deactivates pos.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SimpleAnimation : MonoBehaviour
{
    public Transform pos;
    /// <summary>
    /// Tween length in seconds. A value of zero or below is replaced by 1 on first use, and the
    /// field keeps that 1.
    /// </summary>
    public float timer;
    public GameObject[] showItems;
    public GameObject[] hideItems;
    public GameObject[] hideItemRay;
    public GameObject[] showItemRay;
    public Transform moveTransform;
    public void Move()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (timer<=0)
        {
            timer = 1;
        }
        moveTransform.DOLocalMove(pos.localPosition,timer).SetEase(Ease.Linear).OnComplete(() =>
        {
            if (showItems.Length!=0)
            {
                foreach (GameObject showItem in showItems)
                {
                    showItem.SetActive(true);
                }
            }
            if (showItemRay.Length!=0)
            {
            
                foreach (GameObject gameObj in showItemRay)
                {
                    Singleton<UIGameManager>.Instance.OpenImageRaycast(gameObj);
                }
            }
            
            if (hideItemRay.Length!=0)
            {
            
                foreach (GameObject gameObj in hideItemRay)
                {
                    Singleton<UIGameManager>.Instance.CloseImageRaycast(gameObj);
                }
            }
            // Hiding runs last, so an object listed in both showItems and hideItems ends inactive.
            if (hideItems.Length!=0)
            {
                foreach (GameObject hideItem in hideItems)
                {
                    hideItem.SetActive(false);
                }
            }
            
        });
    }

    public void Fade()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (timer<=0)
        {
            timer = 1;
        }

        pos.GetComponent<Image>().DOFade(0, timer).SetEase(Ease.Linear).OnComplete(() =>
        {
            pos.gameObject.SetActive(false);
        });
    }
}
