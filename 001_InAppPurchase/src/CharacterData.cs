/// <summary>
/// A character: the localization term of its name, and its colour.
/// </summary>
public class CharacterData
{
    public string characterNameTerm;
    public CharacterColor color;
}
