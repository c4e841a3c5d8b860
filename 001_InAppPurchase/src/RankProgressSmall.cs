using UnityEngine;

/// <summary>
/// The small bar of the player's progress to the next rank.
/// </summary>
public class RankProgressSmall : MonoBehaviour
{
    [SerializeField] private UISprite bar;

    public void Init()
    {
        int medals = SmartSocialManager.Instance.GetAccountManager().medals;
        int medalsPerRank = RoadUtility.GetMedalsNeededForRank(1);
        bar.fillAmount = (float)(medals % medalsPerRank) / medalsPerRank;
    }
}
