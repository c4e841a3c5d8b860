using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Collections.Generic;

/// <summary>
/// Class used for Android only
/// </summary>
public class InAppStore : InAppPurchase.IInAppManager
{
    private const long PRODUCTS_INFO_CACHE_SECONDS = 60;
    private const string PRIVATE_KEY_ANDROID = @"YOUR_ANDROID_LICENSE_KEY";
    private static InAppStore _instance = null;

    private long _productsInfoCacheTicks;
    private long _lastProductsInfoRequestTimestamp;
    private InAppPurchase.ProductRequestResultInfo[] _lastSuccesfulProductInfoResult;
    private Dictionary<string, bool> productIdIsConsumableKeyValuePairs;

    /// <summary>
    /// Event fired when initialization has finished
    /// </summary>
	public delegate void OnInitializeFinished(bool succes);
    public event OnInitializeFinished InitializationFinished;

    /// <summary>
    /// Event fired when requesting inapp purchase info has finished
    /// </summary>
	public delegate void OnInappsInfoRequestDone(bool success, InAppPurchase.ProductRequestResultInfo[] items);
    public event OnInappsInfoRequestDone RequestInappsItemsInfoDone;

    /// <summary>
    /// Event fired when purchasing an item is done
    /// </summary>
    public delegate void OnInappItemPurchase(string productId, string receipt, string receiptBase64, string token, InAppPurchase.PurchaseResult result);
    public event OnInappItemPurchase OnItemPurchaseResponse;

    /// <summary>
    /// Event fired when restoring purchases is done
    /// </summary>
    public delegate void OnItemAlreadyOwned(string productId, string transactionId, string cookie, string token, InAppPurchase.ValidationResult validationResult);
    public event OnItemAlreadyOwned OnItemRestored;

    /// <summary>
    /// Event fired when restoring purchases is finished
    /// </summary>
    public delegate void OnItemRestore(InAppPurchase.RestoreFinishedResult result);
    public event OnItemRestore ItemRestored;

    /// <summary>
    /// Event fired when an item is refunded by google
    /// </summary>
    public delegate void OnItemRefunded(string productid, string transactionid, string cookie, InAppPurchase.ValidationResult validationResult);
    public event OnItemRefunded ItemRefunded;

    public void Init()
    {
    }

    /// <summary>
    /// Request the itemInfo
    /// </summary>
    /// <param name="productIdIsConsumableKeyValuePairs"></param>
    public void RequestInappsInfo(Dictionary<string, bool> productIdIsConsumableKeyValuePairs)
    {
    }

    /// <summary>
    /// Starts the purchase of an item
    /// </summary>
    /// <param name="productId"></param>
    public void PurchaseItem(string productId)
    {
    }

    /// <summary>
    /// Finishes the purchase by consuming the item
    /// </summary>
    /// <param name="productId"></param>
    /// <param name="receipt"></param>
    public void FinishPurchase(string productId, string receipt)
    {
    }

    public void InitFinishedCallback(bool success)
    {
    }

    public void ProductInfoRequestCallback(bool success, InAppPurchase.ProductRequestResultInfo[] productInfo)
    {
    }

    private void OnProductInfoRequestCallback(bool success, InAppPurchase.ProductRequestResultInfo[] productInfo)
    {
    }

    public void PurchaseRequestCallback(string productId, string transactionId, string transactionIdBase64, string cookie, string token, InAppPurchase.PurchaseResult result, InAppPurchase.ValidationResult validationResult)
    {
    }

    public void ItemRestoredCallback(string productId, string transactionId, string cookie, string token, InAppPurchase.ValidationResult validationResult)
    {
    }

    public void RestoreRequestFinishedCallback(InAppPurchase.RestoreFinishedResult result)
    {
    }

    public void ItemRefundedCallback(string productid, string transactionid, string cookie, InAppPurchase.ValidationResult validationResult)
    {
    }

    [System.Diagnostics.Conditional("ENABLE_ERROR_LOGS")]
    private static void LogError(string msg, UnityEngine.Object context = null)
    {
    }

    [System.Diagnostics.Conditional("ENABLE_ERROR_LOGS")]
    private static void LogWarning(string msg, UnityEngine.Object context = null)
    {
    }

    [System.Diagnostics.Conditional("ENABLE_DEBUG_LOGS")]
    private static void Log(string msg, UnityEngine.Object context = null)
    {
    }
}
