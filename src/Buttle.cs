/*
 * Moves a projectile to the local height of the SpawnPoint object over two seconds and destroys it
 * on arrival. Touching an enemy-tagged collider halts that enemy, calls Scene19 on the current
 * scene and removes the projectile early.
 */
using DG.Tweening;
using UnityEngine;

public class Buttle : BaseProp
{
    Tweener tween;
    protected override void Start()
    {
        base.Start();
        Move();
    }

    private void Move()
    {
        // Only local Y is tweened, so the projectile keeps its x position while it travels.
        tween = transform.DOLocalMoveY(GetObj("SpawnPoint").transform.localPosition.y,2)
            .SetEase(Ease.Linear)
            .OnComplete(() => Destroy(gameObject));
    }

    private void StopMove()
    {
        // Killing stops OnComplete from running Destroy a second time after the hit, and leaves no
        // tween behind.
        tween.Kill();
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("enemy"))
        {
            // The enemy's Animator and Enemy component sit on the collider's parent, not on the
            // collider itself.
            collision.transform.parent.GetComponent<Animator>().enabled = false;
            collision.transform.parent.GetComponent<Enemy>().StopMove();
            Singleton<UIGameManager>.Instance.scene.Scene19();
            StopMove();
        }
    }
}
