/// <summary>
/// Fighter identifiers whose numeric values RankUtility turns into road slots.
/// </summary>
public class RewardChestData
{
    public enum CharacterID
    {
        HYUN,
        RIKA,
        TORU,
        JIN
    }
}
