/// <summary>
/// Maps a character class to its display text, which is just the enum name, and to the trophy that
/// its special move wins.
/// </summary>
public static class CharacterClassHelper
{
    public static string ToDisplayString(this CharacterClass characterClass)
    {
        return characterClass.ToString();
    }

    /// <summary>The trophy that a class's special move wins.</summary>
    public static TangramTrophy SpecTrophy(CharacterClass characterClass)
    {
        switch (characterClass)
        {
            case CharacterClass.Striker: return TangramTrophy.Kick;
            case CharacterClass.Guardian: return TangramTrophy.Shield;
            // Every class other than Striker and Guardian gets Fist, including values with no
            // named member.
            default: return TangramTrophy.Fist;
        }
    }
}
