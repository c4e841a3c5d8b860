/// <summary>
/// The kinds of trophy items a road can hold (the item pool knows them by these names), and the trophies of the
/// characters' special moves.
/// </summary>
public enum TangramTrophy
{
    User,
    Mystery,
    Fist,
    Kick,
    Shield
}
