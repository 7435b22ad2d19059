using UnityEngine;

/// <summary>
/// 跨场景的单例: lives on across scenes and destroys a later copy of itself, with its object.
/// </summary>
public class PersistentSingleton<T> : Singleton<T> where T : MonoBehaviour
{
    protected override void Awake()
    {
        base.Awake();
        if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }
}
