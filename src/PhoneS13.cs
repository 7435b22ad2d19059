/*
 * When id 121 is handled through ConstainIdOver, this object's image is hidden, Phone2,
 * Phone2Panel and Phone3 open, and the level completes one second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhoneS13 : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(121, () => 
        {
            GetComponent<Image>().enabled = false;
            OpenObj("Phone2");
            OpenObj("Phone2Panel");
            OpenObj("Phone3");
            StartDelety(1, () => 
            {
                GameCompelete();
            });
        });
    }
}
