using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 失败面板: shows the achievement the failure won, if any.
/// </summary>
public class Failed : MonoBehaviour
{
    public GameObject achievement;
    public Text achievementText;

    public void GetFailed(string name)
    {
        achievement.SetActive(!string.IsNullOrEmpty(name));
        achievementText.text = name;
    }
}
