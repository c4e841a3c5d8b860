/// <summary>
/// The fighting classes a character can level up in.
/// </summary>
public enum CharacterClass
{
    /// <summary>
    /// The declared order sets the values: Brawler 0, Striker 1, Guardian 2.
    /// </summary>
    Brawler,
    Striker,
    Guardian
}
