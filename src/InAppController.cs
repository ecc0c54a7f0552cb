/// <summary>
/// Buys products from the store. A product that comes back purchased or restored goes to the upgrade screen
/// that asked last (scriptUpgrade); a failed one grants nothing.
/// </summary>
public static class InAppController
{
    public static UpgradeManager scriptUpgrade;

    static InAppController()
    {
        ISN_Singleton<IOSInAppPurchaseManager>.Instance.OnTransactionComplete += OnTransactionComplete;
    }

    public static void Buy(string productId)
    {
        ISN_Singleton<IOSInAppPurchaseManager>.Instance.BuyProduct(productId);
    }

    static void OnTransactionComplete(IOSStoreKitResult result)
    {
        if (result.State == InAppPurchaseState.Purchased || result.State == InAppPurchaseState.Restored)
        {
            scriptUpgrade.BuySuccess(result.ProductIdentifier);
        }
    }
}
