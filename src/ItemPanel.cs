/*
 * Drives the album window. Two content containers slide past each other, so one is centred while
 * the other waits off screen, and every page turn changes ItemManager.currentPage before the icons
 * refresh. OnEnable resets to page 1 and shows the owned-out-of-total count, and ShowBigImage
 * displays a chosen item's picture.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ItemPanel : MonoBehaviour 
{
    public Transform content1, content2;

    public GameObject lastBtn, nextBtn;
    public Image imgae;
    public Text showText;
    bool isClick = false;
    /// <summary>
    /// Records which container is centred; each page turn slides the other container in and flips
    /// this flag.
    /// </summary>
    bool isContent1 = true;
    /// <summary>
    /// These off-screen spots lie 1080 units left and right of the centred spot, at the same height
    /// of 114.
    /// </summary>
    Vector3 endPosition = new Vector3(-1080, 114, 0);
    Vector3 startPosition = new Vector3(1080, 114, 0);
    public Text text;

    int ItemId;

    public Text ItemNum;

    public void Start()
    {
        content1.localPosition = new Vector3(0, 114, 0);
        content2.localPosition = startPosition;
        ChangePage();
        lastBtn.SetActive(false);
    }
	
    public void OnEnable()
    {
        Singleton<ItemManager>.Instance.currentPage = 1;
        ChangeLevel();
        ItemNum.text = Singleton<ItemManager>.Instance.itemNum + "/" + Singleton<ItemManager>.Instance.itemNumAll;
        lastBtn.SetActive(false);
        // The Next button shows only when maxPage is above 1.
        nextBtn.SetActive(Singleton<ItemManager>.Instance.maxPage > 1);
        ChangePage();
    }


    public void OnNext()
    {

        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        Singleton<ItemManager>.Instance.currentPage++;
        if (Singleton<ItemManager>.Instance.currentPage > 1)
        {
            lastBtn.gameObject.SetActive(true);
        }
        // Next is hidden on the final page, for example page 3 of 3.
        if (Singleton<ItemManager>.Instance.currentPage == Singleton<ItemManager>.Instance.maxPage)
        {
            nextBtn.gameObject.SetActive(false);
        }
        if (isContent1)
        {
            isClick = false;
            // The incoming container is first snapped to the right spot, so it slides in from that
            // side while the centred one leaves to the left.
            content2.localPosition = startPosition;
            content1.DOLocalMove(endPosition, 0.3f).OnComplete(()=>
            {
                isClick = true;
            });
            content2.DOLocalMove(new Vector3(0, 114, 0), 0.3f).OnComplete(() =>
            {
                isClick = true;
            });
            isContent1 = false;
        }
        else
        {
           
            isClick = false;
            content1.localPosition = startPosition;
            content2.DOLocalMove(endPosition , 0.3f);
            content1.DOLocalMove(new Vector3(0, 114, 0), 0.3f).OnComplete(() =>
            {
                isClick = true;
            }); ;
            isContent1 = true;
        }
        // Icons refresh after currentPage changes because each icon's id is computed from it. Both
        // containers are refreshed, so the one sliding out also shows the new page's items.
        ChangeLevel();
        ChangePage();
    }


    public void OnLast()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        Singleton<ItemManager>.Instance.currentPage--;
        if (Singleton<ItemManager>.Instance.currentPage == 1)
        {
            lastBtn.gameObject.SetActive(false);
        }
        if (Singleton<ItemManager>.Instance.currentPage < Singleton<ItemManager>.Instance.maxPage && nextBtn.gameObject.activeSelf == false)
        {
            nextBtn.gameObject.SetActive(true);
        }

        if (isContent1)
        {
            isClick = false;
            // Going back reverses the direction: the incoming container starts at the left spot
            // and the outgoing one exits to the right.
            content2.localPosition = endPosition;
            content1.DOLocalMove(startPosition, 0.3f).OnComplete(() =>
            {
                isClick = true;
            });
            content2.DOLocalMove(new Vector3(0, 114, 0), 0.3f).OnComplete(() =>
            {
                isClick = true;
            }); ;
            isContent1 = false;
        }
        else
        {
            isClick = false;
            content1.localPosition = endPosition;
            content2.DOLocalMove(startPosition , 0.3f);
            content1.DOLocalMove(new Vector3(0, 114, 0), 0.3f).OnComplete(() =>
            {
                isClick = true;
            }); ;
            isContent1 = true;
        }
        ChangeLevel();
        ChangePage();
    }

    public void ChangeLevel()
    {
        content1.GetComponent<ItemContent>().ChanggeIcon();
        content2.GetComponent<ItemContent>().ChanggeIcon();
    }

    public void ChangePage()
    {
        text.text = Singleton<ItemManager>.Instance.currentPage + "/" + Singleton<ItemManager>.Instance.maxPage;
    }
    public void ShowBigImage(int id)
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        // The id here is the mapped item id passed in by ItemIcon, not the slot number.
        imgae.sprite = Singleton<ItemManager>.Instance.GetSpItem(id);
    }
}
