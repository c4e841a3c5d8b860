/*
 * Simulates receipt validation without a server. Each call loads response codes from a JSON asset
 * in Resources and looks for store items whose StoreItemId equals the receipt's storeItemToken.
 * For each match it fires ReceiptValidationComplete after a random delay of 1 to 5 seconds, using
 * a coroutine run on ChampsMonoBehaviourCallbackHandler.Instance. Handlers receive a null response
 * string, and the outcome travels in the DownloadResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class DummyChampsShopBackend : AbstractChampsShopBackend
{
    public override event OnStoreItemReceiptValidated ReceiptValidationComplete;

    private AbstractCommandCenterStoreItems _commandCenterStoreItems;

    public DummyChampsShopBackend(AbstractCommandCenterStoreItems commandCenterStoreItems)
    {
        _commandCenterStoreItems = commandCenterStoreItems;
    }

    public override void ValidateReceiptAndPay(ReceiptData receipt)
    {
        // The asset is read and parsed on every call. If it is missing, Resources.Load returns
        // null and reading text throws before any event fires.
        var receiptResponsesJsonSettings = Resources.Load<TextAsset>("CurrencyStoreJson/UnitTestShopResponses").text;
        CurrencyStoreTestResponses unitTestShopResponses = JsonUtility.FromJson<CurrencyStoreTestResponses>(receiptResponsesJsonSettings);

        for (int index = 0; index < _commandCenterStoreItems.StoreItems.Count; index++)
        {
            var item = _commandCenterStoreItems.StoreItems[index];

            // Codes are indexed by the item's position in StoreItems, so codes needs an entry at
            // every matching index. Several matching items fire several events, and no match fires
            // none.
            if (item.StoreItemId == receipt.storeItemToken)
                FireOnReceiptValidationComplete(receipt, null,
                    new DownloadResult(item.GetPurchaseVerificationBody(),
                        Headers.JsonHeaders,
                        unitTestShopResponses.codes[index], false, receipt),
                    UnityEngine.Random.Range(1f, 5f));
        }
    }

    private void FireOnReceiptValidationComplete(ReceiptData receipt, string response, DownloadResult result, float seconds)
    {
        MonoBehaviour go = ChampsMonoBehaviourCallbackHandler.Instance;

        // A coroutine needs a live MonoBehaviour to run on, so it is hosted by the shared callback
        // handler. The event's handlers are read only when the delay ends.
        go.StartCoroutine(SendPaymentResponse(seconds, () =>
        {
            if (ReceiptValidationComplete != null)
                ReceiptValidationComplete(receipt, response, result);
        }));
    }

    static IEnumerator SendPaymentResponse(float seconds, Action oncomplete)
    {
        yield return new WaitForSeconds(seconds);
        if (oncomplete != null)
            oncomplete();
    }

    [Conditional("ENABLE_ERROR_LOGS")]
    static void LogError(string msg, UnityEngine.Object context = null)
    {
        Debug.LogError(msg, context);
        DevToolsLogging.ToFile(msg, DevToolsLogging.LogLevel.Error);
    }

    [Conditional("ENABLE_ERROR_LOGS")]
    static void LogWarning(string msg, UnityEngine.Object context = null)
    {
        Debug.LogWarning(msg, context);
        DevToolsLogging.ToFile(msg, DevToolsLogging.LogLevel.Warning);
    }

    [Conditional("ENABLE_DEBUG_LOGS")]
    static void Log(string msg, UnityEngine.Object context = null)
    {
        Debug.Log(msg, context);
        DevToolsLogging.ToFile(msg, DevToolsLogging.LogLevel.Info);
    }
}
