/// <summary>
/// The colours a character can have; CharacterData holds one of them.
/// </summary>
public enum CharacterColor
{
    Earth,
    Fire,
    Shadow
}
