/*
 * When the pointer enters the object, PlayAction is registered as the manager's enterAction; if
 * that action runs while the game has started, the current grid's item is taken away.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class DragEvent : MonoBehaviour, IPointerEnterHandler
{
    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        Singleton<UIGameManager>.Instance.enterAction = null;
        Singleton<UIGameManager>.Instance.enterAction = PlayAction;
    }

    public virtual void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }

        Singleton<UIGameManager>.Instance.currentItemGrid.TakeAway();
    }
}
