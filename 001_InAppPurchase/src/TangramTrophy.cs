/// <summary>
/// The kinds of trophy items a road can hold; the item pool knows them by these names.
/// </summary>
public enum TangramTrophy
{
    User,
    Mystery
}
