/*
 * Holds a dialog object and accepts clicks, but its click handler does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SimpleDialg : BaseProp, IPointerClickHandler
{
    public GameObject Dialg;
    public void OnPointerClick(PointerEventData eventData)
    {
    }
}
