using System.Linq;

public static class RoadUtility
{
    const int MEDALS_PER_RANK = 100;

    public static int GetMedalsNeededForRank(int rank)
    {
        return rank * MEDALS_PER_RANK;
    }

    /// <summary>The index of the road with a chest that the player's medals have reached (0 before the first).</summary>
    public static int GetNumberofPreviousItems()
    {
        int medals = SmartSocialManager.Instance.GetAccountManager().medals;
        int reached = RankManager.Instance.Ranks.Count(rank => rank.chest != null && GetMedalsNeededForRank(rank.rankRequired) <= medals);
        return reached > 0 ? reached - 1 : 0;
    }

    public static RandomObjectFromArray<int> GetRandomizedIndex(int count)
    {
        return new RandomObjectFromArray<int>(Enumerable.Range(0, count).ToArray());
    }
}
