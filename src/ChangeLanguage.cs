/*
 * Each button handler stores a language code under the "Language" PlayerPrefs key, calls Reset on
 * the GameManager singleton and reloads the Init scene; the five handlers differ only in the code
 * stored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeLanguage : MonoBehaviour
{
    public void ChangeChinese()
    {
        PlayerPrefs.SetString("Language", "CN");
        // Reset runs before LoadScene, while the current scene is still loaded.
        Singleton<GameManager>.Instance.Reset();
        SceneManager.LoadScene("Init");
    }

    public void ChangeChineseT()
    {
        PlayerPrefs.SetString("Language", "CT");
        Singleton<GameManager>.Instance.Reset();
        SceneManager.LoadScene("Init");
    }

    public void ChangeEnglish()
    {
        PlayerPrefs.SetString("Language", "EN");
        Singleton<GameManager>.Instance.Reset();  
        SceneManager.LoadScene("Init");
    }

    public void ChangeJapanese()
    {
        PlayerPrefs.SetString("Language", "JP");
        Singleton<GameManager>.Instance.Reset();
        SceneManager.LoadScene("Init");
    }

    public void ChangeKorean()
    {
        PlayerPrefs.SetString("Language", "KR");
        Singleton<GameManager>.Instance.Reset();
        SceneManager.LoadScene("Init");
    }
}
