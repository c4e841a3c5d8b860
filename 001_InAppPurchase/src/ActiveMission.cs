using UnityEngine;

/// <summary>
/// A mission that the player has on: its medals so far, its reward, and the receipt that pays to skip it.
/// </summary>
public class ActiveMission
{
    public Mission mission;
    public int playerMeddals;
    public int opponentMedals;
    public bool playerWon;
    public MissionReward reward;
    public ReceiptData receipt;

    /// <summary>The row that shows the mission.</summary>
    public MissionsProgressItem item;

    public GameObject GameObject()
    {
        return item.gameObject;
    }
}
