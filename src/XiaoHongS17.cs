/*
 * When the SpeakID.取口罩 condition is met, hides XiaoHong3, shows XiaoHong and calls GameCompelete
 * with a closing message.
 */
using DG.Tweening;

public class XiaoHongS17 : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        /// 操作完成
        ConstainIdOver((int)SpeakID.取口罩, () =>
        {
            CloseImage(GetObj("XiaoHong3"));
            OpenObj("XiaoHong");
            GameCompelete("", 2f, true, "84消毒液有较强的腐蚀性，其挥发的“氯”可刺激呼吸道，即使稀释后其腐蚀性和刺激性依然存在，只有在使用过程中，做好个人防护，穿戴好口罩、胶皮手套等，方可有效避免其危害。 ");
        });
    }
}
