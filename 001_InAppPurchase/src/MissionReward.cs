/// <summary>
/// A mission's payout amount, set once when the reward is constructed.
/// </summary>
public class MissionReward
{
    public MissionReward(int payoutAmount)
    {
        PayoutAmmount = payoutAmount;
    }

    public int PayoutAmmount { get; private set; }
}
