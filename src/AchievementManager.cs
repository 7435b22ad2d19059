using UnityEngine;

/// <summary>
/// 成就管理: an achievement is won once PlayerPrefs holds its name. The picture gallery has one page
/// for each achievement.
/// </summary>
public class AchievementManager : Singleton<AchievementManager>
{
    public AchievementAll achievementAll;
    [HideInInspector]
    public bool isHaveNew;
    [HideInInspector]
    public int maxCGPage;
    [HideInInspector]
    public int currentCGPage = 1;
    int achievementNum;
    AchievementData[] achievements;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    public void Init()
    {
        achievements = achievementAll.achievement[0].achievementGrounps;
        maxCGPage = achievements.Length;
        currentCGPage = 1;
        UpdateDta();
    }

    /// <summary>
    /// Recounts the won achievements; more than the count saved means there is something new.
    /// </summary>
    public void UpdateDta()
    {
        achievementNum = 0;
        foreach (var achievement in achievements)
        {
            if (ContainsAchievement(achievement.achievementName))
            {
                achievementNum++;
            }
        }
        isHaveNew = achievementNum > PlayerPrefs.GetInt(Constant.getAchievementNum, 0);
    }

    public bool ContainsAchievement(string name)
    {
        return PlayerPrefs.HasKey(name);
    }

    public void ChangeHaveNew()
    {
        PlayerPrefs.SetInt(Constant.getAchievementNum, achievementNum);
        isHaveNew = false;
    }

    public bool ContainsCG(string spriteName)
    {
        foreach (var achievement in achievements)
        {
            if (achievement.spriteName == spriteName && ContainsAchievement(achievement.achievementName))
            {
                return true;
            }
        }
        return false;
    }
}
