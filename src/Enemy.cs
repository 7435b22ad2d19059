/*
 * Drops an enemy to the world height of Down over four seconds; arriving hides it and calls
 * Scene19Over, while StopMove kills the drop and fades the enemy out.
 */
using DG.Tweening;

public class Enemy : BaseProp
{
    Tweener tweener;
    protected override void Start()
    {
        base.Start();
        Move();
    }

    private void Move()
    {
        tweener =  transform.DOMoveY(GetObj("Down").transform.position.y,4f)
        .SetEase(Ease.Linear)
        .OnComplete(() => 
        {
            CloseImage(gameObject);
            Singleton<UIGameManager>.Instance.scene.Scene19Over();
        });
    }

    public void StopMove()
    {
        tweener.Kill();
        FadeClose(gameObject, null, 0.3f, true);
    }
}
