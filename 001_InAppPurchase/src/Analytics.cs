using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's analytics. The service it reports to cannot be had here, so its events are logged locally: to the
/// log, and to LoggedEvents.
/// </summary>
public class Analytics
{
    public enum ReceiptSource
    {
        SKIP_CARROT
    }

    public enum Status
    {
        SENT_BY_PAYMENT,
        SENT_BY_HELP,
        SENT_BY_AUTO,
        FROM_PAYMENT,
        FROM_BACKUP
    }

    public class BaseAttributes : Dictionary<string, string>
    {
    }

    public static class Error
    {
        public static class Online
        {
            public static void ValidateReceiptError(string productId, string response, string text)
            {
                Log("ValidateReceiptError " + productId + " " + response + " " + text);
            }
        }
    }

    static Analytics _instance;

    public static Analytics Instance
    {
        get { return _instance ?? (_instance = new Analytics()); }
    }

    /// <summary>A receipt of the store's that the game has not yet matched to a purchase.</summary>
    public static Receipt LastUnknownReceipt { get; set; }

    public static readonly List<string> LoggedEvents = new List<string>();

    static void Log(string analyticsEvent)
    {
        LoggedEvents.Add(analyticsEvent);
        Debug.Log("[Analytics] " + analyticsEvent);
    }

    /// <summary>The receipt that a validation reply was for, or null.</summary>
    public Receipt GetReceiptFromDownloadResult(DownloadResult result)
    {
        if (result == null || result.receipt == null)
            return null;
        return new Receipt { productId = result.receipt.productId, transactionId = result.receipt.token, status = result.result == 0 ? "paid" : "unpaid" };
    }

    public void ReceiptValidationSuccess(bool success, int payout, Receipt receipt, int skillLevel, Action logged)
    {
        Log("ReceiptValidationSuccess " + success + " payout " + payout + " skill " + skillLevel + (receipt != null ? " " + receipt.productId : ""));
        logged();
    }

    public static void ValidatedReceipt(ReceiptSource source, List<Status> status, BaseAttributes attributes, object context, Action<bool> logged)
    {
        Log("ValidatedReceipt " + source + " " + string.Join(",", status) + (attributes.Count > 0 ? " " + string.Join(",", attributes) : ""));
        logged(true);
    }
}
