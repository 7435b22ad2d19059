/*
 * Shows a wait overlay during a purchase and hides it on success, on failure, or after 5 seconds
 * through Invoke. A successful purchase of any product stores AdsAndTip as 1.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour
{
    public GameObject wait;
    public void ShowWait()
    {
        wait.SetActive(true);
        Invoke("HideWait", 5);
    }

    public void HideWait()
    {
        wait.SetActive(false);
    }

    public void OnPuchaseComplete1(Product product)
    {
        HideWait();
        PlayerPrefs.SetInt("AdsAndTip", 1);
    }

    public void OnPuchaseFail(Product product, PurchaseFailureReason reason)
    {
        HideWait();
    }
}
