/*
 * Plays a scripted tutorial demo each time the panel is enabled. OnEnable resets named children
 * and restarts a coroutine. Using DOTween, that coroutine moves a hand sprite to show tapping an
 * object, picking an item from the item bar and dragging it onto a scene object, swapping the
 * localized hint text at each step. Every child is looked up by name in gameObjects, so each name
 * used here must be present in that array. The enter button records the tutorial flag and hides
 * the panel.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanel : MonoBehaviour
{
    /// <summary>
    /// 所有gameObject对象
    /// </summary>
    public GameObject[] gameObjects;
    /// <summary>
    /// 提示文字
    /// </summary>
    public Text text;
    /// <summary>
    /// 得到指定名字对象
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject GetGameObject(string name)
    {
        // The first object whose name matches is returned, and null comes back when none matches.
        foreach (GameObject gameObject in gameObjects)
        {
            if (gameObject.name == name)
            {
                return gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// 每次打开都需要播放动画
    /// </summary>
    public void OnEnable()
    {
        // Resetting these states first lets the demo replay from its opening frame on every
        // enable, whatever the last run left behind.
        GetGameObject("badBeer").SetActive(false);
        GetGameObject("EnterBtn").SetActive(false);
        GetGameObject("beer").SetActive(true);
        GetGameObject("JianDao").SetActive(true);
        GetGameObject("Item").SetActive(true);
        GetGameObject("HandItem").SetActive(false);
        // Stopping by name before starting keeps a single run going, since stopping by string
        // affects coroutines that were started by the same string.
        StopCoroutine("StartTuTorialPanel");
        StartCoroutine("StartTuTorialPanel");
        text.gameObject.SetActive(false);
    }
    /// <summary>
    /// 播放教程动画
    /// </summary>
    /// <returns></returns>
    private IEnumerator StartTuTorialPanel()
    {
        yield return new WaitForSeconds(0.5f);
        GetGameObject("bg").SetActive(true);
        yield return new WaitForSeconds(1);
        text.text = Singleton<LocalizationManager>.Instance.
            GetValue("游戏介绍");
        // The text starts fully transparent and fades to opaque over one second; when the fade
        // ends, the hint changes and the circle appears.
        text.color = new Color(1, 1, 1, 0);
        text.gameObject.SetActive(true);
        text.DOFade(1, 1).OnComplete(() =>
        {
            text.text = Singleton<LocalizationManager>.Instance
                .GetValue("点击特别的物品");
            GetGameObject("Quan").SetActive(true);
        });
        // The circle then blinks in half-second steps before the hand appears.
        yield return new WaitForSeconds(1);
        GetGameObject("Quan").SetActive(false);
        yield return new WaitForSeconds(0.5f);
        GetGameObject("Quan").SetActive(true);
        yield return new WaitForSeconds(0.5f);
        GetGameObject("Quan").SetActive(false);
        // The hand starts at position1 and takes two seconds to reach JianDao; the 3.2-second wait
        // below leaves time for the move and its completion callback.
        GetGameObject("Hand").transform.position = GetGameObject("position1").transform.position;
        GetGameObject("Hand").SetActive(true);
        GetGameObject("Hand").transform.DOMove(GetGameObject("JianDao").transform.position, 2).OnComplete(() =>
        {
            GetGameObject("JianDao").SetActive(false);
            GetGameObject("Hand").SetActive(false);
            GetGameObject("itemPack").SetActive(true);
        });
        yield return new WaitForSeconds(3.2f);
        text.text = Singleton<LocalizationManager>.Instance
            .GetValue("选中道具栏中道具");
        GetGameObject("Hand").SetActive(true);
        GetGameObject("Hand").transform.position = GetGameObject("position2").transform.position;
        GetGameObject("Hand").transform.DOMove(GetGameObject("Item").transform.position, 2).OnComplete(() =>
        {
            GetGameObject("Item").SetActive(false);
            GetGameObject("HandItem").SetActive(true);
        });
        yield return new WaitForSeconds(3.2f);
        text.text = Singleton<LocalizationManager>.Instance
            .GetValue("将道具拖到场景中的物品中");
        // The hand moves on from the Item position, where the last move left it, to the beer; this
        // move's completion reveals the enter button and ends the demo.
        GetGameObject("Hand").transform.DOMove(GetGameObject("beer").transform.position, 2).OnComplete(() =>
        {
            GetGameObject("beer").SetActive(false);
            GetGameObject("badBeer").SetActive(true);
            GetGameObject("Hand").SetActive(false);
            GetGameObject("EnterBtn").SetActive(true);
            GetGameObject("itemPack").SetActive(false);
        });
    }

    /// <summary>
    /// 进入游戏
    /// </summary>
    public void OnEnterBtn()
    {
        // The stored value is 0, which works only because UIGameManager checks whether QBTutorial
        // exists, not what it holds.
        PlayerPrefs.SetInt("QBTutorial",0);
        gameObject.SetActive(false);
    }
}
