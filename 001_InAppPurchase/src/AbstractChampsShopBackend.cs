/*
 * Contract for a shop backend: ValidateReceiptAndPay starts receipt validation, and
 * ReceiptValidationComplete reports each result.
 */
using UnityEngine;

public abstract class AbstractChampsShopBackend
{
    public delegate void OnStoreItemReceiptValidated(ReceiptData receipt, string response, DownloadResult result);

    public abstract event OnStoreItemReceiptValidated ReceiptValidationComplete;

    public abstract void ValidateReceiptAndPay(ReceiptData receipt);
}
