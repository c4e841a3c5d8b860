/// <summary>
/// Holds one purchase's store item token, product id, raw and Base64 receipt, token and payout
/// amount. All of these are set by the constructor and have private setters, so nothing outside can
/// change them.
/// </summary>
public class ReceiptData
{
    private int m_PayoutAmount;

    public ReceiptData(string storeItemToken, string productId, string receipt, string receiptBase64, string token, int payoutAmount)
    {
        this.storeItemToken = storeItemToken;
        this.productId = productId;
        this.receipt = receipt;
        this.receiptBase64 = receiptBase64;
        this.token = token;
        this.payoutAmount = payoutAmount;
    }

    public string storeItemToken { get; private set; }

    public string productId { get; private set; }

    public string receipt { get; private set; }

    public string receiptBase64 { get; private set; }

    public string token { get; private set; }

    public int payoutAmount {
        get { return m_PayoutAmount; }
        private set { m_PayoutAmount = value; }
    }
}
