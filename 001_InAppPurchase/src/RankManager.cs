using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ranks of the journey, from Resources/Ranks, and the insignia that a fighter wears.
/// </summary>
public class RankManager
{
    public class Insignia
    {
        public string id;
    }

    static RankManager _instance;

    public static RankManager Instance
    {
        get { return _instance ?? (_instance = new RankManager()); }
    }

    public List<RankData.RewardType> Ranks { get; private set; }

    RankManager()
    {
        Ranks = JsonUtility.FromJson<RankData>(Resources.Load<TextAsset>("Ranks").text).ranks;
        foreach (RankData.RewardType rank in Ranks)
        {
            foreach (RankData.Reward reward in rank.rewards)
            {
                if (string.IsNullOrEmpty(reward.accessory))
                    rank.charRewards.Add(new UserManager.FighterJourneyReward(reward.fighter, reward.name, reward.nameKey, reward.medal, reward.showServerLevel));
                else
                    rank.charRewards.Add(new UserManager.AccessoryJourneyReward { accessory = new Object { name = reward.accessory }, isCoin = reward.isCoin, isGlove = reward.isGlove, isKey = reward.isKey });
            }
        }
    }

    /// <summary>The insignia for the fighter's medal, the server's own when the server level shows.</summary>
    public Insignia GetInsigniaForFighter(int characterId, int medal, bool serverLevel)
    {
        return new Insignia { id = (serverLevel ? "Server " : "") + "Insignia " + medal };
    }
}
