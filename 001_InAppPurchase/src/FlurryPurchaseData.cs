/// <summary>
/// Abstract purchase description that supplies its kind (permanent or consumable), a key and a data
/// string.
/// </summary>
public abstract class FlurryPurchaseData
{
    public enum FlurryType
    {
        Permanent
        , Consumable
    };

    public abstract FlurryType flurryType { get; }
    public abstract string flurryKey { get; }

    public abstract string FlurryData();
}
