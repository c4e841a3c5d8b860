/// <summary>
/// The names of the Command Center's downloads and of the fields in them.
/// </summary>
public static class CommandCenterKeys
{
    public const string StoreInAppItems = "store_in_app_items";
    public const string InAppItems = "in_app_items";
}
