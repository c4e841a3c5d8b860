/*
 * Sends a purchase receipt to the cloud for validation and payment. ValidateReceiptAndPay passes
 * the receipt's store item token, its token and its Base64 receipt to Cloud.FetchGachaResult. When
 * the reply arrives, the callback forwards the response string and result, together with the
 * original receipt, to the subscribed handlers.
 */
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class ChampsShopBackend : AbstractChampsShopBackend
{
    /// <summary>
    /// This field is read inside the cloud callback, not when the request starts, so it holds
    /// whichever handlers are subscribed when the reply arrives.
    /// </summary>
    AbstractChampsShopBackend.OnStoreItemReceiptValidated _receiptValidationComplete;
    public override event AbstractChampsShopBackend.OnStoreItemReceiptValidated ReceiptValidationComplete
    {
        add
        {
            _receiptValidationComplete += value;
        }
        remove
        {
            _receiptValidationComplete -= value;
        }
    }

    
    public override void ValidateReceiptAndPay(ReceiptData receipt)
    {
        Cloud.FetchGachaResult(receipt.storeItemToken, receipt.token, receipt.receiptBase64, (s, result) =>
        {
            if (_receiptValidationComplete != null)
                _receiptValidationComplete(receipt,s,result);
        });
    }

    /// <summary>
    /// Because of [Conditional], every call to these helpers is removed unless ENABLE_ERROR_LOGS is
    /// defined (ENABLE_DEBUG_LOGS for Log). A call that is kept writes to the Unity console and to
    /// DevToolsLogging's file.
    /// </summary>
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
