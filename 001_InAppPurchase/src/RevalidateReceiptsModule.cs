using System.Collections.Generic;

/// <summary>
/// The receipts backed up until the server has validated them, and their validation again.
/// </summary>
public static class RevalidateReceiptsModule
{
    public class ReceiptStore
    {
        public readonly List<global::ReceiptData> receipts = new List<global::ReceiptData>();

        public void RemoveReceipt(global::ReceiptData receipt)
        {
            receipts.Remove(receipt);
        }
    }

    public static readonly ReceiptStore ReceiptData = new ReceiptStore();

    /// <summary>Sends the backed-up receipts to the server again; those it answers for leave the backup.</summary>
    public static void ValidateBackup(bool force)
    {
        ChampsShopBackend backend = new ChampsShopBackend();
        backend.ReceiptValidationComplete += (receipt, response, result) =>
        {
            if (result == DownloadResult.Success)
                ReceiptData.RemoveReceipt(receipt);
        };
        foreach (global::ReceiptData receipt in ReceiptData.receipts.ToArray())
            backend.ValidateReceiptAndPay(receipt);
    }
}
