/*
 * Acts as a drop target for inventory items. On pointer enter it registers PlayAction with
 * UIGameManager, together with this object's instance id. When PlayAction runs and the id of the
 * item in the held item grid matches id, the item is taken away. Then the optional sound, shown
 * objects, reward Prop, raycast changes and hidden objects are applied.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SimpleDrag : BaseProp, IPointerEnterHandler
{   
    public GameObject[] showItem;
    /// <summary>
    /// Item id this target accepts; PlayAction compares it with the id of the held item.
    /// </summary>
    public int id;
    public GameObject[] hideItem;
    public Prop prop;
    public  bool isDestory;
    public GameObject Object;
    public GameObject[] showRaycast;
    public GameObject[] hideRaycast;
    public SoundType soundType;
    public bool isVoice;

    // 拖动对象
    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        // Replaces the action of any target entered earlier, so only the most recently entered
        // target stays registered.
        Singleton<UIGameManager>.Instance.enterAction = null;
        Singleton<UIGameManager>.Instance.enterAction = PlayAction;
        Singleton<UIGameManager>.Instance.enterId = gameObject.GetInstanceID();
    }

    /// <summary>
    /// Advances the tutorial on every call, even when no item or a wrong item is held. For example,
    /// with id 3 a held item of id 3 runs the whole effect, while an item of id 5 changes nothing
    /// else. Play state is not checked here.
    /// </summary>
    public override void PlayAction()
    {
        if (Tutorial.Instance != null)
        {
            Tutorial.Instance.Next();
        }
        if (Singleton<UIGameManager>.Instance.currentItemGrid!=null&&Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id==id)
        {
            if (isVoice)
            {
                if (Singleton<SoundManager>.Instance!=null)
                {
                    Singleton<SoundManager>.Instance.PlayEffect(soundType);     
                }
            }
            // The held item is removed before any effect runs, and only on a match.
            Singleton<UIGameManager>.Instance.currentItemGrid.TakeAway();
            if (showItem.Length!=0)
            {
                foreach (GameObject gameObj in showItem)
                {
                    gameObj.SetActive(true);
                }
            }
            
            if (prop!=null)
            {
                Singleton<ItemPack>.Instance.PutIn(prop);
            }
            
            if (showRaycast.Length != 0)
            {
                for (int i = 0; i < showRaycast.Length; i++)
                {
                    Singleton<UIGameManager>.Instance.OpenImageRaycast(showRaycast[i]);
                }
            } 
            if (hideRaycast.Length != 0)
            {
                for (int i = 0; i < hideRaycast.Length; i++)
                {
                    Singleton<UIGameManager>.Instance.CloseImageRaycast(hideRaycast[i]);
                }
            }
            
            if (hideItem.Length!=0)
            {
                foreach (GameObject gameObj in hideItem)
                {
                    gameObj.SetActive(false);
                }
            }

            // Destroys Object, not this target, when isDestory is set.
            if (isDestory)
            {
                Destroy(Object);
            }
        }
    }
}
