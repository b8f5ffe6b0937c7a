using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The game's in-app purchases: registers the Inspector's product ids with the store at Awake and
/// raises the event of a bought product's kind.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener
{
    [Header("Products")]
    public string[] C_PRODUCTS;
    public string[] NC_PRODUCTS;

    private IStoreController storeController;

    public static event Action<PurchaseEventArgs> OnPurchaseConsumable;
    public static event Action<PurchaseEventArgs> OnPurchaseNonConsumable;

    void Awake()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string product in C_PRODUCTS)
        {
            builder.AddProduct(product, ProductType.Consumable);
        }
        foreach (string product in NC_PRODUCTS)
        {
            builder.AddProduct(product, ProductType.NonConsumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// The menu's buttons buy by index into the Inspector lists.
    /// </summary>
    public void BuyConsumable(int index)
    {
        storeController.InitiatePurchase(C_PRODUCTS[index]);
    }

    public void BuyNonConsumable(int index)
    {
        storeController.InitiatePurchase(NC_PRODUCTS[index]);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Purchasing failed to initialize: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (args.purchasedProduct.definition.type == ProductType.Consumable)
        {
            OnPurchaseConsumable?.Invoke(args);
        }
        else
        {
            OnPurchaseNonConsumable?.Invoke(args);
        }
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
    }
}
