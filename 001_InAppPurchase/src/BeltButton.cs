using UnityEngine;

/// <summary>
/// The button that shows the player's belt: the belt of the highest rank that the player's medals reach.
/// </summary>
public class BeltButton : MonoBehaviour
{
    [SerializeField] private UISprite belt;

    public void Init()
    {
        int medals = SmartSocialManager.Instance.GetAccountManager().medals;
        foreach (RankData.RewardType rank in RankManager.Instance.Ranks)
            if (RoadUtility.GetMedalsNeededForRank(rank.rankRequired) <= medals)
                belt.spriteName = rank.imageName;
    }
}
