/*
 * Opens the window and starts the MoGu Animator. Each tap counts one step toward the shared
 * scene.num total of 4 that LaJiS9 also raises.
 */
using UnityEngine;
using DG.Tweening;

public class WindowsS9 : BaseProp {
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        CloseImage(GetObj("WindowsClose"));
        OpenObj("WindowsOpen");
        GetObj("MoGu").GetComponent<Animator>().enabled = true;
        Singleton<UIGameManager>.Instance.scene.num++;
        if (Singleton<UIGameManager>.Instance.scene.num >= 4)
        {
            // Input closes as soon as the count is reached, and completion waits for a 3f delay.
            Singleton<UIGameManager>.Instance.isGameStart = false;
            StartDelety(3f, () => { GameCompelete(); });
        }
    }
}
