using UnityEngine;

/// <summary>
/// 成就面板
/// </summary>
public class AchievementPanel : MonoBehaviour
{
}
