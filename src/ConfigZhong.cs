/*
 * Maps a slider to the shared scene.num as a whole percentage, and unlocks the slider once id 122
 * is handled through ConstainIdOnce.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfigZhong : BaseProp
{

    public Slider slider;
    public Text Text;

    public GameObject handle;

    public void ChangValue()
    {
        // The cast truncates: a slider value of 0.456 stores 45 and shows "45%".
        UIGameManager.Instance.scene.num = (int)(slider.value * 100);
        Text.text = UIGameManager.Instance.scene.num + "%";
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(122, () => 
        {
            handle.SetActive(true);
            slider.interactable = true;
            GetComponent<Image>().raycastTarget = false;
        });
    }
}
