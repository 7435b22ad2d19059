/*
 * Drives the start screen. It opens the level choice panel from its buttons, or at start when a
 * stored preference asks for it. It also keeps the sound-off icon in step with the music volume on
 * GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPanel : MonoBehaviour
{
    public GameObject choicePanel;
    public GameObject soundOff;
    public Image sound;
    // Start is called before the first frame update
    void Start()
    {
        ChangeIcon();
        // Opens the choice panel at once when the PlayerPrefs key Constant.OpenPanel holds
        // Constant.ChoicePanel.
        if (PlayerPrefs.GetString(Constant.OpenPanel) == Constant.ChoicePanel)
        {
            choicePanel.SetActive(true);
        }
    }

    public void OnStartBtn()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        choicePanel.SetActive(true);
    }
    public void OpenPanel()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        choicePanel.SetActive(true);
    }
    
    public void OnSoundBtn()
    {
        Singleton<GameManager>.Instance.OnBgmBtn();
        ChangeIcon();
    }

    public void ChangeIcon()
    {
        // The off icon shows only when the music volume is exactly 0.
        soundOff.SetActive(Singleton<GameManager>.Instance.bgm == 0);
    }

    public void OpenLevel()
    {
        Singleton<GameManager>.Instance.currenMaxLevel = 24;
    }
}
