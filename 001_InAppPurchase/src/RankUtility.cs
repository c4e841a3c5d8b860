public static class RankUtility
{
    /// <summary>The fighter's slot along a road, 0 to 3; slots 0 and 1 are on the left.</summary>
    public static int AlignComboDescending(RewardChestData.CharacterID fighter)
    {
        return 3 - (int)fighter % 4;
    }
}
