/*
 * Shows the current level's story text with a one-second fade-in. After two seconds it turns on
 * the background's raycasts and the tip. Click then loads the level and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class JuQingPanel : MonoBehaviour
{

    public Text content;
    public GameObject tip;
    public Image bg;
    public void Show()
    {
        gameObject.SetActive(true);
        content.gameObject.SetActive(true);
        // The two ideographic spaces indent the first line of the text.
        content.text = "　　" + Singleton<GameManager>.Instance._JuQingGrounp.GetContent(Singleton<UIGameManager>.Instance.currentLevel);
        content.color = Constant.alpha;
        content.DOFade(1, 1);

        StartCoroutine(Wait());
    }



    public void Click()
    {
        Singleton<UIGameManager>.Instance.LoadLevel();
        bg.raycastTarget = false;
        tip.gameObject.SetActive(false);
        gameObject.SetActive(false);
        content.gameObject.SetActive(false);
    }



    IEnumerator Wait()
    {
        // WaitForSeconds counts scaled time, so a timeScale of 0 would hold this wait.
        yield return new WaitForSeconds(2);
        bg.raycastTarget = true;
        tip.gameObject.SetActive(true);
    }
}
