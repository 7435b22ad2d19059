using UnityEngine;
using UnityEngine.UI;

public class TipCOntent : MonoBehaviour
{
    public Text text;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Replaces the whole label text.
    /// </summary>
    public void ChangeText(string content)
    {
        text.text = content;
    }
}
