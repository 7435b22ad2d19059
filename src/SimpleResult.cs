/*
 * Ends a level when clicked while play is running: play halts, showArray is activated, and
 * IsSuccess picks the outcome. If this object has a Prop component, only level 3 reacts. It plays
 * a right or wrong sound and calls the GameCompelete or GameOver inherited from BaseProp, spawning
 * cha on failure. Without a Prop, the UIGameManager GameCompelete or GameOver runs with
 * achievement, and hideArray is deactivated.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SimpleResult : BaseProp, IPointerClickHandler
{
    public bool IsSuccess;
    public string achievement;
    public GameObject cha;
    public bool isShowCha;

    public GameObject[] showArray;
    public GameObject[] hideArray;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        if (showArray.Length!=0)
        {
            for (int i = 0; i < showArray.Length; i++)
            {
                showArray[i].SetActive(true);
            }
        }
       
        
       

        // With a Prop on any level other than 3, a click only halts play and shows showArray;
        // there is no win or loss and hideArray is untouched.
        if (GetComponent<Prop>() != null)
        {
            if (Singleton<UIGameManager>.Instance.currentLevel==3)
            {
                if (IsSuccess)
                {
                    if (Singleton<SoundManager>.Instance!=null)
                    {
                        Singleton<SoundManager>.Instance.PlayEffect(SoundType.AnswerRight);
                    }

                    GameCompelete("", 1, true, achievement);
                }
                else
                {
                    if (Singleton<SoundManager>.Instance!=null)
                    {
                        Singleton<SoundManager>.Instance.PlayEffect(SoundType.AnswerWrong);;
                    }

                    // The failure mark is spawned as a child of this object and placed at its
                    // local origin.
                    Instantiate(cha, transform).transform.localPosition = Vector3.zero;
                  
                    GameOver("", 2, true, achievement);
                }
            }
        }
        else
        {
            if (IsSuccess)
            {
                Singleton<UIGameManager>.Instance.
                    isGameStart = false;
                Singleton<UIGameManager>.Instance.GameCompelete(achievement);
            }
            else
            {
                Singleton<UIGameManager>.Instance.
                    isGameStart = false;
                Singleton<UIGameManager>.Instance.GameOver(achievement);
            }

            if (hideArray.Length!=0)
            {
                for (int i = 0; i < hideArray.Length; i++)
                {
                    hideArray[i].SetActive(false);
                }
            }
        }
    }


}
