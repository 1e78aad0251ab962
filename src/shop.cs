/*
 * Credits crystals when the purchase manager reports a consumable purchase, using the amount
 * stored by BuyMoney.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class shop : MonoBehaviour {

    int cristalsToAdd;

    // Start is called before the first frame update
    void Start() {
        PurchaseManager.OnPurchaseConsumable += PurchaseManager_OnPurchaseConsumable;
    }

    /// <summary>
    /// Must be called before the purchase completes, because the handler reads the stored amount
    /// rather than anything in the purchase event.
    /// </summary>
    public void BuyMoney(int i) {
        cristalsToAdd = i;
    }

    private void PurchaseManager_OnPurchaseConsumable(PurchaseEventArgs args) {
        Global.instance.AddManyCristals(cristalsToAdd);
        Debug.Log("Товар куплен многоразовый!:  " + args.purchasedProduct.definition.id + "  " + cristalsToAdd);
    }

    /// <summary>
    /// Only logs the purchased product id.
    /// </summary>
    private void PurchaseManager_OnPurchaseNonConsumable(PurchaseEventArgs args) {
        Debug.Log("Товар куплен!:  " + args.purchasedProduct.definition.id);
    }
}
