// Stand-ins for the outside services the game calls: the AdMob ad wrapper (AdmobInterface), NativeShare, the
// TalkingData analytics call (TDGAMission) and Unity IAP's store button (UnityEngine.Purchasing). They print
// what they were asked; the store answers every purchase as failed (unpaid).
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class AdmobInterface : MonoBehaviour
{
    public static AdmobInterface instance;

    void Awake()
    {
        if (instance == null) instance = this;
    }

    void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    public void ShowBanner() => Debug.Log("[ads] banner");
    public void RemoveRect() => Debug.Log("[ads] banner removed");
    public void ShowInterstitialIE() => Debug.Log("[ads] interstitial");
}

public class NativeShare : MonoBehaviour
{
    public void Share(string url, string subject, string title, string text) => Debug.Log("[share] " + url);
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) => Debug.Log("[analytics] mission " + missionId);
}

namespace UnityEngine.Purchasing
{
    public class Product { }

    public enum PurchaseFailureReason { PaymentDeclined }

    /// <summary>The store's purchase button: a click asks the store, which answers failed.</summary>
    public class IAPButton : MonoBehaviour, IPointerClickHandler
    {
        public class OnPurchaseCompletedEvent : UnityEvent<Product> { }
        public class OnPurchaseFailedEvent : UnityEvent<Product, PurchaseFailureReason> { }
        public OnPurchaseCompletedEvent onPurchaseComplete = new OnPurchaseCompletedEvent();
        public OnPurchaseFailedEvent onPurchaseFailed = new OnPurchaseFailedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            Debug.Log("[store] purchase failed");
            onPurchaseFailed.Invoke(new Product(), PurchaseFailureReason.PaymentDeclined);
        }
    }
}
