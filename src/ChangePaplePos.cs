/*
 * Shows one page of gameObjects at a time, stepping left or right with the shared index
 * UIGameManager.Instance.scene.num. Only the current page's child BoxCollider2D is enabled.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChangePaplePos : BaseProp
{
    public GameObject[] gameObjects;

    GameObject currentObj;
    protected override void Start()
    {
        base.Start();
        // The index is forced to 1 on start, so gameObjects needs at least two entries.
        UIGameManager.Instance.scene.num = 1;
        currentObj = gameObjects[UIGameManager.Instance.scene.num];

    }

    public void Action(string Name)
    {
        print(Name);
        if (!UIGameManager.Instance.isGameStart)
            return;

        // Steps are clamped to 0..Length-1. With three pages and num 2, RightArea leaves num at 2,
        // and the same page is closed and reopened.
        if (Name.Equals("LeftArea") && UIGameManager.Instance.scene.num > 0)
        {
            UIGameManager.Instance.scene.num--;
        }
        else if (Name.Equals("RightArea") && UIGameManager.Instance.scene.num < gameObjects.Length - 1)
        {
            UIGameManager.Instance.scene.num++;
        }

        CloseImage(currentObj);
        currentObj.transform.GetComponentInChildren<BoxCollider2D>().enabled = false;
        currentObj = gameObjects[UIGameManager.Instance.scene.num];
        currentObj.transform.GetComponentInChildren<BoxCollider2D>().enabled = true;
        OpenImage(currentObj);

    }
}
