using UnityEngine;

/// <summary>
/// Start and Update are empty, so this behaviour does nothing.
/// </summary>
public class Simple : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
