/// <summary>
/// The receipt validation codes that the offline shop backend answers, one for each store item in order.
/// </summary>
[System.Serializable]
public class CurrencyStoreTestResponses
{
    /// <summary>
    /// Index i holds the code for store item i, in the store's order.
    /// </summary>
    public int[] codes;
}
