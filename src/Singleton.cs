using UnityEngine;

/// <summary>
/// 单例基类: the first instance to wake is Instance; a later one leaves it in place, so managers stay
/// reachable when their scene is loaded again. Instance clears when that instance is destroyed.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance { get; private set; }

    protected virtual void Awake()
    {
        if (Instance == null)
        {
            Instance = this as T;
        }
    }

    protected virtual void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
