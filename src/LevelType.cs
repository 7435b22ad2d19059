/// <summary>
/// 关卡类型: General levels slide between views with the arrows; Cut levels have one view.
/// </summary>
public enum LevelType
{
    General,
    Cut
}
