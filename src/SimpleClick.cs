/*
 * Handles a click on a prop while play is running; clicks while play is halted do nothing. A click
 * can put a Prop into ItemPack, switch the listed objects and their raycast targets on or off, and
 * advance the tutorial if one exists. It can also destroy obj or this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class SimpleClick : BaseProp, IPointerClickHandler
{
    public GameObject[] showItems;
    public GameObject[] hideItems;
    public GameObject obj;
    /// <summary>
    /// When set, the click ends by destroying obj, or this object if obj is null.
    /// </summary>
    public bool isDestory;
    public Prop prop;
    public GameObject[] hideRaycasts;
    public GameObject[] showRaycasts;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (prop!=null)
        {
            Singleton<ItemPack>.Instance.PutIn(prop);
        }
        
        if (showItems.Length!=0)
        {
            foreach (GameObject showItem in showItems)
            {
                if (showItem!=null)
                {
                    showItem.SetActive(true);
                }
            }
        }
        // Null entries in every list are skipped here and below.
        if (showRaycasts.Length != 0)
        {
            
            foreach (GameObject gameObj in showRaycasts)
            {
                if (gameObj!=null)
                {
                    Singleton<UIGameManager>.Instance.OpenImageRaycast(gameObj);
                }
            }
        }

        // Raycasts are closed after they are opened, so an object in both lists ends without
        // raycasts; likewise hideItems runs after showItems.
        if (hideRaycasts.Length != 0)
        {
            
            foreach (GameObject gameObj in hideRaycasts)
            {
                if (gameObj!=null)
                {
                    Singleton<UIGameManager>.Instance.CloseImageRaycast(gameObj);
                }
            }
        }
        
        if (hideItems.Length!=0)
        {
            foreach (GameObject hideItem in hideItems)
            {
                if (hideItem!=null)
                {
                    hideItem.SetActive(false);
                }
            }
        }

        if (Tutorial.Instance!=null)
        {
            Tutorial.Instance.Next();
        }
        
        // Destruction comes last, so every step above still runs on this click.
        if (isDestory)
        {
            if (obj!=null)
            {
                Destroy(obj);
            }
            
            else
            {
                Destroy(gameObject);
            }
        }
        
    }
}
