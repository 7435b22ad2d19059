/*
 * Swaps showItem1 for showItem2 when Change is called while play is running; when play is halted,
 * Change does nothing.
 */
using UnityEngine;

public class StateChange : BaseProp
{
    public GameObject showItem1;

    public GameObject showItem2;
    private bool state;

    public void Change()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        showItem1.SetActive(false);
        showItem2.SetActive(true);
    }
}
