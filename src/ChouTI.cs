/*
 * Handles clicks on a container while the game is running: the first active child that carries a
 * Prop is put into the ItemPack and hidden, so each click takes out at most one item.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChouTI : MonoBehaviour, IPointerClickHandler
{
    public GameObject showObj;
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        if(transform.childCount>0)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                if(transform.GetChild(i).gameObject.activeSelf &&
                    transform.GetChild(i).GetComponent<Prop>()!=null)
                {
                    Singleton<ItemPack>.Instance
                        .PutIn(transform.GetChild(i).GetComponent<Prop>());
                    transform.GetChild(i).gameObject.SetActive(false);
                    return;
                }
                else
                {
                    // A checked child that is inactive or has no Prop shows showObj and hides this
                    // container instead.
                    showObj.SetActive(true);
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
