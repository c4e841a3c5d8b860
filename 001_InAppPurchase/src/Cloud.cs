using System;
using System.Text;

/// <summary>
/// Calls to the game's cloud functions.
/// </summary>
public static class Cloud
{
    /// <summary>
    /// Asks the server to validate a store receipt and pay for it; the callback gets the reply as HttpAdapter reads it.
    /// </summary>
    public static void FetchGachaResult(string storeItemToken, string token, string receiptBase64, Action<string, DownloadResult> callback)
    {
        string form = "store_item_token=" + Uri.EscapeDataString(storeItemToken ?? "") + "&purchase_token=" + Uri.EscapeDataString(token ?? "")
            + "&receipt=" + Uri.EscapeDataString(receiptBase64 ?? "");
        Seltalio.HTTP.Request request = new Seltalio.HTTP.Request("POST", BCConfig.Instance.GetFetchGachaResultURL(), Encoding.UTF8.GetBytes(form));
        request.headers["Content-Type"] = "application/x-www-form-urlencoded";
        request.SendAsync();
        request.ThenMakeTheHttpAdapterRequest(callback);
    }
}
