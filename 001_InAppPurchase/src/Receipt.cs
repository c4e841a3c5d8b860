/// <summary>
/// A receipt as analytics reports it.
/// </summary>
public class Receipt
{
    public string productId;
    public string transactionId;
    public string status;
}
