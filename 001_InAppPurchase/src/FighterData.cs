/// <summary>
/// Fighters' art, by name.
/// </summary>
public static class FighterData
{
    /// <summary>Hyun's body in the reward chest, by medal.</summary>
    public static string[] HyunRewardChestImages
    {
        get { return new[] { "Hyun Chest 0", "Hyun Chest 1", "Hyun Chest 2", "Hyun Chest 3", "Hyun Chest 4", "Hyun Chest 5" }; }
    }
}
