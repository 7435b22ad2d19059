/*
 * Runs a multiple-choice panel. Action toggles the ring that marks an answer. Enter grades the
 * marked set, plays a right or wrong sound, hides the panel image and opens a Think object
 * together with either success or faile.
 */
using UnityEngine;
using DG.Tweening;

public class JingCaiPanel : BaseProp {
    public GameObject[] questionArray;
    public GameObject[] QuanArray;
    /// <summary>
    /// id is 1-based, so id 1 toggles QuanArray[0]; an id outside 1..QuanArray.Length throws.
    /// </summary>
    public void Action(int id)
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (!QuanArray[id - 1].activeSelf)
        {
            QuanArray[id - 1].SetActive(true);
        }
        else
        {
            QuanArray[id - 1].SetActive(false);
        }
    }

    public void Enter()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        // The checks run in order. Indexes 1 and 3 both marked give Think. Either one alone gives
        // Think2. Otherwise 0 and 2 both marked give Think3 and success. For example, marking 0, 2
        // and 3 fails through the second branch, and marking only 0 falls to the last branch.
        if (QuanArray[1].activeSelf && QuanArray[3].activeSelf)
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.AnswerWrong);
            }
            CloseImage(gameObject);
            OpenObj("Think");
            OpenObj("faile");
        }
        else if(QuanArray[1].activeSelf || QuanArray[3].activeSelf)
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.AnswerWrong);
            }
            CloseImage(gameObject);
            OpenObj("Think2");
            OpenObj("faile");
        }
        else if (QuanArray[0].activeSelf && QuanArray[2].activeSelf)
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.AnswerRight);
            }
            CloseImage(gameObject);
            OpenObj("Think3");
            OpenObj("success");
        }
        else
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.AnswerWrong);
            }
            CloseImage(gameObject);
            OpenObj("Think2");
            OpenObj("faile");
        }
    }
}
