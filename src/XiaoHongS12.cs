/*
 * A trigger on a child of the walking character ends the level according to what it touches. A
 * collider named MoGu loses, one named House wins, and any other name is ignored. Both cases lock
 * input and pause scene.currentTweener1 first.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class XiaoHongS12 : BaseProp
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name.Equals("MoGu"))
        {
            UIGameManager.Instance.isGameStart = false;

            // The collider sits on a child, so its parent object is hidden, and XiaoHongMoGu is
            // placed where this character's parent stands.
            collision.transform.parent.gameObject.SetActive(false);

            UIGameManager.Instance.scene.currentTweener1.Pause();

            GetObj("XiaoHongMoGu").transform.position = transform.parent.position;
            OpenObj("XiaoHongMoGu");

            GameOver();

           CloseImage(transform.parent.gameObject);
        }
        else if (collision.name.Equals("House"))
        {
            UIGameManager.Instance.isGameStart = false;

            UIGameManager.Instance.scene.currentTweener1.Pause();

            CloseImage(transform.parent.gameObject);
            OpenObj("XiaoHong5");
            FadeClose(GetObj("XiaoHong5"), () =>
           {
               GameCompelete("", 1, true, "外出请做好防护措施，佩戴好口罩，远离人群密集处，面对电梯按钮、门把手等高频接触区域，应避免直接用手触碰。若无法避免触碰以后，要及时洗手消毒哟！");
           });
        }
    }
}
