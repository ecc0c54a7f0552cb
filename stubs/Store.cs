// Plain stand-in for the in-app store (ISN_Singleton, IOSInAppPurchaseManager). There is no store here: it answers
// unpaid, so every buy fails and a restore brings back nothing, unless a test's own call sets paying. A restore
// brings back only what stays owned (the hero); the star packs (ids ending in "star") are used up when bought.
using System;
using System.Collections.Generic;

public class ISN_Singleton<T> where T : class, new()
{
    private static T single;

    public static T Instance
    {
        get { return single ?? (single = new T()); }
    }
}

public enum InAppPurchaseState
{
    Purchased,
    Restored,
    Failed
}

public class IOSStoreKitResult
{
    public string ProductIdentifier;
    public InAppPurchaseState State;
}

public class IOSInAppPurchaseManager : ISN_Singleton<IOSInAppPurchaseManager>
{
    private readonly HashSet<string> owned = new HashSet<string>();

    /// <summary>
    /// Stand-in only, for tests: the store takes the payment.
    /// </summary>
    public bool paying;

    /// <summary>
    /// Reports each transaction: the product and whether it was purchased, restored or failed.
    /// </summary>
    public event Action<IOSStoreKitResult> OnTransactionComplete = delegate { };

    public void BuyProduct(string productId)
    {
        InAppPurchaseState state = paying ? InAppPurchaseState.Purchased : InAppPurchaseState.Failed;
        if (paying && !productId.EndsWith("star"))
        {
            owned.Add(productId);
        }
        Console.WriteLine("[store] buy " + productId + ": " + (paying ? "paid" : "failed, not paid"));
        OnTransactionComplete(new IOSStoreKitResult { ProductIdentifier = productId, State = state });
    }

    public void RestorePurchases()
    {
        Console.WriteLine("[store] restore: " + owned.Count + " product(s)");
        foreach (string productId in owned)
        {
            OnTransactionComplete(new IOSStoreKitResult { ProductIdentifier = productId, State = InAppPurchaseState.Restored });
        }
    }
}
