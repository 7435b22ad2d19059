/// <summary>
/// Replaces this sprayer with PenWuLan when item id 108 is applied, or with PenWuDanLan for id 127,
/// hiding itself either way.
/// </summary>
public class PenWuQiDanLan : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ///喷雾器装蓝消毒液
        ConstainIdOnce(108, () => 
        {
            OpenObj("PenWuLan");
            gameObject.SetActive(false);
        });
        //喷雾器装淡蓝消毒液
        ConstainIdOnce(127, () => 
        {
            OpenObj("PenWuDanLan");
            gameObject.SetActive(false);
        });
    }
}
