/*
 * Shows a tip dialog whose button ends the level as a failure or a success, then hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTip : MonoBehaviour
{
    public Text content;
    public Button enter;

    public void Show(string talk, bool isFaile= true)
    {
        content.text = "　　" + talk;
        // Clearing first leaves one handler per Show, bound to the latest isFaile.
        enter.onClick.RemoveAllListeners();
        enter.onClick.AddListener(() =>
        {
            if (isFaile)
            {
                Singleton<UIGameManager>.Instance.GameOver("");
            }
            else
            {
                Singleton<UIGameManager>.Instance.GameCompelete("");
            }

            gameObject.SetActive(false);
        });
        gameObject.SetActive(true);
    }

}
