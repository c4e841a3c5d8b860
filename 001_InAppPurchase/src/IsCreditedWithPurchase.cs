/// <summary>
/// The server's word on whether a receipt paid for what it was for.
/// </summary>
[System.Serializable]
public class IsCreditedWithPurchase
{
    public bool paid;
}
