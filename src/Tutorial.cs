using DG.Tweening;
using UnityEngine;

/// <summary>
/// 第一关的引导: one step shows at a time, and the hand points at it.
/// </summary>
public class Tutorial : Singleton<Tutorial>
{
    public GameObject[] steps;
    public Transform hand;
    int current;
    Tweener handTweener;

    void Start()
    {
        steps[current].SetActive(true);
        hand.position = steps[current].transform.position;
    }

    public void Next()
    {
        if (current >= steps.Length - 1)
        {
            return;
        }
        steps[current].SetActive(false);
        current++;
        steps[current].SetActive(true);
        handTweener = hand.DOMove(steps[current].transform.position, 0.5f);
    }

    public void StopMove()
    {
        handTweener?.Pause();
    }

    public void HideStep()
    {
        steps[current].SetActive(false);
    }
}
