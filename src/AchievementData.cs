using UnityEngine;
using System;
[Serializable]
public class AchievementData
{
    /// <summary>
    /// The id is the achievement's position among all achievements; level is the stage that awards
    /// it.
    /// </summary>
    public int id; //成就在全部中的id
    public string achievementName;  //成就名字
    public int level;   //关卡等级
    public Sprite sprite; //图片
    public string spriteName; //图片名字
}
