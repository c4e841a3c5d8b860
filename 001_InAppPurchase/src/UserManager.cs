/*
 * Holds the kinds of reward a journey can give, all under IJourneyReward, which has no members, so
 * code holding a reward must test its concrete type to read anything from it. FighterJourneyReward
 * fixes its values in the constructor and hands them out through the ISeasonOrFighter getters,
 * plus NameKey from IFighter. BeltJourneyReward likewise has properties set once by its
 * constructor. AccessoryJourneyReward is only public fields that whoever builds it fills in.
 */
using UnityEngine;

/// <summary>
/// The player's rewards along the journey.
/// </summary>
public class UserManager
{
    public interface IJourneyReward
    {
    }

    public interface ISeasonOrFighter : IJourneyReward
    {
        int GetCharacterID();
        int GetMedal();
        string GetName();
        bool GetShowServerLevel();
    }

    public interface IFighter : ISeasonOrFighter
    {
        string NameKey { get; }
    }

    /// <summary>A fighter that joins the player's team.</summary>
    public class FighterJourneyReward : IFighter
    {
        readonly RewardChestData.CharacterID _fighter;
        readonly string _name;
        readonly int _medal;
        readonly bool _showServerLevel;

        /// <summary>
        /// Every value is fixed here: the fields are readonly and NameKey has a private setter, so
        /// a reward never changes after construction; name and nameKey are kept apart and may
        /// differ.
        /// </summary>
        public FighterJourneyReward(RewardChestData.CharacterID fighter, string name, string nameKey, int medal, bool showServerLevel)
        {
            _fighter = fighter;
            _name = name;
            NameKey = nameKey;
            _medal = medal;
            _showServerLevel = showServerLevel;
        }

        public string NameKey { get; private set; }

        /// <summary>
        /// The enum is handed out as its underlying int, so callers get a plain number, not a
        /// RewardChestData.CharacterID.
        /// </summary>
        public int GetCharacterID() { return (int)_fighter; }

        public int GetMedal() { return _medal; }

        public string GetName() { return _name; }

        public bool GetShowServerLevel() { return _showServerLevel; }
    }

    /// <summary>Coins, gloves or keys.</summary>
    public class AccessoryJourneyReward : IJourneyReward
    {
        /// <summary>
        /// Nothing here keeps the three flags exclusive, so a reward may have more than one of them
        /// true, or none.
        /// </summary>
        public Object accessory;
        public bool isCoin;
        public bool isGlove;
        public bool isKey;
    }

    /// <summary>A belt with its title.</summary>
    public class BeltJourneyReward : IJourneyReward
    {
        public BeltJourneyReward(RewardChestData.CharacterID titleID, string imageName, string name, Color titleColor, int value)
        {
            this.titleID = titleID;
            this.imageName = imageName;
            this.name = name;
            this.titleColor = titleColor;
            this.value = value;
        }

        public RewardChestData.CharacterID titleID { get; private set; }
        public string imageName { get; private set; }
        public string name { get; private set; }
        public Color titleColor { get; private set; }
        public int value { get; private set; }
    }
}
