/*
 * Gathers shared string identifiers, a transparent colour and a level cap in one class, so other
 * code uses these names instead of retyping literals.
 */
using UnityEngine;

public class Constant
{
    public const string InteractionTag = "Interaction";
    public const string NormalItem = "NormalItem";
    public const string MergeItem = "MergeItem";
    public const string First = "First";
    public const string getAchievementNum = "GetAchievementNum";
    public const string OpenPanel = "OpenPanel";

    /// <summary>
    /// This is a static field rather than a const because C# allows const only for built-in types,
    /// not structs like Color. It is not readonly, so any assignment changes it for every reader.
    /// RGB 1 with alpha 0 gives fully transparent white.
    /// </summary>
    public static Color alpha = new Color(1, 1, 1, 0);

    public const string StartPanel = "StartPanel";
    public const string ChoicePanel = "ChoicePanel";

    #region SceneName
    public const string StartGameScene = "StartGame";
    public const string EscapeClassScene = "EscapeClass";
    #endregion
    
    #region PlayerPrefsKey

    public const string currentLevel = "QBCurrentLevel";

    /// <summary>
    /// Unlike the string keys around it, this is an int limit.
    /// </summary>
    public const int MaxLevel = 20;
    #endregion


    #region AudioName
    public const string Bgm = "Bgm";
    public const string Effect = "Effect";
    #endregion

    #region Language
    /// <summary>
    /// Language is its own value; the five two-letter codes below are separate constants.
    /// </summary>
    public const string Language = "Language";
        public const string ChineseS = "CN";
        public const string ChineseT = "CT";
        public const string English = "EN";
        public const string Japanese = "JP";
        public const string Korea = "KR";
    #endregion

    public const string Tutorial = "QBTutorial";
    public const string StartAni = "StartAni";
    public const string Complete = "QBComplete";
    
    public const string currentMaxLevel = "QBcurrentMaxLevel";
    public const string AdsAndTip = "AdsAndTip";
}
