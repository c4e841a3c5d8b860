/// <summary>
/// Declares no members, so its instances hold no state and do nothing.
/// </summary>
public class ClickState
{
}
