using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
/// <summary>
/// 提示面板
/// </summary>
public class TipPanel : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// 图片
    /// </summary>
    public Image itemImage;
    /// <summary>
    /// 返回操作
    /// </summary>
    private Action mBackCall;

    /// <summary>
    /// The panel starts hidden regardless of its scene state, so it only appears when opened
    /// through OpenTipPanel.
    /// </summary>
    void Start()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 注册关闭时的回调
    /// </summary>
    /// <param name="action"></param>
    public void RegistAction(Action action)
    {
        mBackCall = action;
    }

    /// <summary>
    /// 修改提示物品图片
    /// </summary>
    /// <param name="itemSprite"></param>
    public void ChangeItemImage(Sprite itemSprite)
    {
        itemImage.sprite = itemSprite;
    }
     
    /// <summary>
    /// 监听点击
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        // The callback is cleared after one call so a later click that was registered with no
        // action cannot rerun an earlier one.
        if (mBackCall != null)
        {
            mBackCall.Invoke();
            mBackCall = null;
        }
        gameObject.SetActive(false);
    }
}
