/*
 * Shows a clickable panel. On click it advances the tutorial, if one exists, and runs the stored
 * callback once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class NextHua : MonoBehaviour, IPointerClickHandler
{
    public Action action;
    public void Show(Action backCall)
    {
        // A later Show replaces a callback that has not been called, so only the newest one runs.
        action = backCall;
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (Tutorial.Instance != null)
        {
            Tutorial.Instance.Next();
        }

        if (action != null)
        {
            action();
            action = null;
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
