/// <summary>
/// 道具id: the ids that level scripts match by name; the item data holds each of them.
/// </summary>
public enum SpeakID
{
    取口罩 = 102,
    医用酒精 = 105,
    获得纸灯 = 130,
    获得白灯 = 131,
    摸过蘑菇手机 = 132,
    取蘑菇拿到口罩 = 133,
    取纸活 = 134,
    取灵蕈 = 135,
    拿纸灯 = 136,
    拿白灯 = 137,
    获得口罩操作 = 138,
    获得消毒巾 = 139,
    获得84消毒液 = 140,
    使用84消毒液 = 141
}
