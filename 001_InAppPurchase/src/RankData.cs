using System;
using System.Collections.Generic;

/// <summary>
/// The ranks of the journey and what each one rewards, as Resources/Ranks holds them.
/// </summary>
[Serializable]
public class RankData
{
    public List<RewardType> ranks;

    [Serializable]
    public class RewardType
    {
        public string name;
        public string imageName;
        public int rankRequired;
        public int coins;
        public int gloves;
        public int keys;
        public RewardChest chest;
        public RewardTitle title;
        public List<Reward> rewards = new List<Reward>();

        [NonSerialized]
        public List<UserManager.IJourneyReward> charRewards = new List<UserManager.IJourneyReward>();
    }

    [Serializable]
    public class RewardChest
    {
        public List<RewardChestData.CharacterID> characterIDs;
    }

    [Serializable]
    public class RewardTitle
    {
        public RewardChestData.CharacterID titleID;
        public string imageName;
        public string name;
        public UnityEngine.Color titleColor;
    }

    /// <summary>A fighter (fighter, nameKey, medal) or an accessory (accessory with isCoin, isGlove or isKey).</summary>
    [Serializable]
    public class Reward
    {
        public RewardChestData.CharacterID fighter;
        public string name;
        public string nameKey;
        public int medal;
        public bool showServerLevel;
        public string accessory;
        public bool isCoin;
        public bool isGlove;
        public bool isKey;
    }
}
