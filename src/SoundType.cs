/// <summary>
/// 音效类型
/// </summary>
public enum SoundType
{
    bgm,
    GameCompelter,
    GameOver,
    playButton,
    CloseWindows,
    AnswerRight,
    AnswerWrong,
    FengShan,
    BeiDian,
    jiuJing,
    MoGuXiaoMie,
    Boom,
    ChuShui
}
