using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Store listener for the crystal packs; a bought consumable is passed on through
/// OnPurchaseConsumable, and shop pays out the crystals.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener {

    public static event Action<PurchaseEventArgs> OnPurchaseConsumable;

    public string[] consumableProducts;

    IStoreController storeController;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        for (int i = 0; i < consumableProducts.Length; i++)
        {
            builder.AddProduct(consumableProducts[i], ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Donate button: buys the consumable product of that index.
    /// </summary>
    public void BuyConsumable(int index)
    {
        storeController.InitiatePurchase(consumableProducts[index]);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogError("Store initialization failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (Array.IndexOf(consumableProducts, args.purchasedProduct.definition.id) >= 0 && OnPurchaseConsumable != null)
        {
            OnPurchaseConsumable(args);
        }
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.LogError("Purchase failed: " + product.definition.id + " " + reason);
    }
}
