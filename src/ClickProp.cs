/*
 * A pointer click on this object calls PlayAction, which starts a coroutine on this object that
 * waits one frame and then ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickProp : MonoBehaviour,IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        PlayAction();
    }

    public void PlayAction()
    {
        StartCoroutine(Delety());
    }

    IEnumerator Delety()
    {
        yield return 0;
    }
}
