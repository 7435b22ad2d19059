/*
 * Settings and pause panel. Enabling it loads the stored volumes into the sliders and sets
 * Time.timeScale to 0, and disabling it sets the time scale back to 1. Buttons play a click sound
 * and then either pass music, effect, volume and comment actions to GameManager, open the play-way
 * panel with a pop-in, or leave for other scenes. OnBack behaves differently when the object is
 * named TipPanel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ConfigPanel : MonoBehaviour
{
    public GameObject startPanel, choicePanel;
    public Image image;
    public GameObject gang, gang2;
    public GameObject playWayPanel;
    public Slider musicSlider, effectSlider;

    public void OnBgmBtn()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        Singleton<GameManager>.Instance.OnBgmBtn();
    }
    public void OnEffectBtn()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        Singleton<GameManager>.Instance.OnEffectBtn();
    }


    bool isHaveSounde = true;

    private void OnEnable()
    {
        // Setting a slider fires its change event, and ChangeVolume saves both sliders, so both
        // stored values are read before either slider is set.
        float bgm = Singleton<GameManager>.Instance.bgm, effect = Singleton<GameManager>.Instance.effect;
        musicSlider.value = bgm;
        effectSlider.value = effect;
        // Pauses the game; tweens here must use SetUpdate(true) to play.
        Time.timeScale = 0;
    }

    public void OnBack()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        if (gameObject.name == "TipPanel")
        {
            startPanel.SetActive(true);
            choicePanel.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            // LoadScene finishes on a later frame, so the OpenPanel value written right after it
            // is already stored when the new scene starts.
            SceneManager.LoadScene("StartGame");
            PlayerPrefs.SetString("OpenPanel", "StartPanel");

        }
    }

    public void OnPlayWay()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        playWayPanel.transform.localScale = Vector3.zero;
        playWayPanel.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        playWayPanel.SetActive(true);
        playWayPanel.transform.DOScale(1, 0.5f).SetUpdate(true).OnComplete(()=>playWayPanel.GetComponent<Image>().color = new Color(0,0,0,0.5f));
    }

    public void OnComment()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        Singleton<GameManager>.Instance.Comment();
        gameObject.SetActive(false);
    }

    public void CloseBtn(GameObject panel)
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.CloseWindows);
        panel.SetActive(false);
    }

    public void OnPlayWayBtn()
    {
        // The sound is skipped when no SoundManager instance exists; the level value 21 is still
        // stored and EscapeClass is still loaded.
        if(Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        }
        PlayerPrefs.SetInt("QBCurrentLevel", 21);
        SceneManager.LoadScene("EscapeClass");
    }

    private void OnDisable()
    {
        // Leaving the panel by any path, including loading another scene, restores normal time.
        Time.timeScale = 1;
    }

    public void ChangeVolume()
    {
        // Both slider values are saved together, whichever slider fired the change.
        Singleton<GameManager>.Instance.ChangeMusicAndEffect(musicSlider.value, effectSlider.value);
    }
}
