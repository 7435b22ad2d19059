/*
 * Pauses the game while enabled and reveals a level's tip, then its gong, storing each reveal as a
 * PlayerPrefs key built from the current level. OnEnable replays both reveals from those keys, so
 * reopening the panel restores what was already unlocked. Start fills in the gong text and sprite
 * early, but they stay hidden until ShowGong swaps the second pair of objects.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class GetTipPanel : MonoBehaviour
{
    public GameObject[] ShowItem;
    public GameObject[] hideItem;
    public GameObject mask;
    private int level;
    public Image gongImage;
    public Text gongText;

    public void Start()
    {

        level = Singleton<UIGameManager>.Instance.currentLevel;
        // The hideItem[1] button stays disabled until the tip has been shown, so the gong can only
        // be opened after the tip; a tip already read (restored by OnEnable) leaves it enabled.
        hideItem[1].GetComponent<Button>().enabled = PlayerPrefs.HasKey("Ads" + level + "Tip");
        gongText.text = Singleton<GameManager>.Instance.GetGong(level);
        gongImage.sprite = Singleton<GameManager>.Instance.GetSprite(level);
    }
    public void OpenTip()
    {
        ShowTip();
    }

    public void OnGong()
    {
        ShowGong();
    }

    public void ShowTip()
    {
        hideItem[0].SetActive(false);
        ShowItem[0].GetComponent<TipCOntent>().ChangeText(Singleton<GameManager>.Instance.GetTip(Singleton<UIGameManager>.Instance.currentLevel));
        ShowItem[0].SetActive(true);

        hideItem[1].GetComponent<Button>().enabled = true;


        mask.SetActive(false);

        // Only the key's presence is ever checked, never its value; for example, level 3 writes
        // "Ads3Tip".
        PlayerPrefs.SetInt("Ads" + Singleton<UIGameManager>.Instance.currentLevel + "Tip", 1);

    }


    public void ShowGong()
    {
        hideItem[1].SetActive(false);
        ShowItem[1].SetActive(true);

        PlayerPrefs.SetInt("Ads" + Singleton<UIGameManager>.Instance.currentLevel + "Gong", 1);

    }

    private void OnEnable()
    {
        // Time-scaled play stops while the panel is open, and OnDisable sets the scale back to 1.
        Time.timeScale = 0;

        if (PlayerPrefs.HasKey("Ads" + Singleton<UIGameManager>.Instance.currentLevel + "Tip"))
        {
            ShowTip();
            // The gong is restored only inside the tip check, so a gong key without a tip key is
            // ignored.
            if (PlayerPrefs.HasKey("Ads" + Singleton<UIGameManager>.Instance.currentLevel + "Gong"))
            {
                ShowGong();
            }
        }
    }

    private void OnDisable()
    {
        Time.timeScale = 1;
    }

    
}
