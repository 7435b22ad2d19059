/*
 * On start, the image fades to transparent while scaling to 1 over 0.3 seconds in unscaled time,
 * and then the object destroys itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ClickQuan : MonoBehaviour
{
    private void Start()
    {
        Player();
    }

    public void Player()
    { 
        transform.GetComponent<Image>().DOFade(0, 0.3f).SetUpdate(true);
        transform.DOScale(1, 0.3f).SetUpdate(true).OnComplete(() =>
        {
            Destroy(gameObject);

        });
    }
}
