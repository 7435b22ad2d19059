using UnityEngine;

/// <summary>
/// 通关面板
/// </summary>
public class Success : MonoBehaviour
{
}
