/// <summary>
/// Pairs an old ActiveMission with a new one; both are set once by the constructor and are
/// read-only after.
/// </summary>
public class OldNewMissionPairData
{
    public OldNewMissionPairData(ActiveMission oldMission, ActiveMission newMission)
    {
        this.oldMission = oldMission;
        this.newMission = newMission;
    }

    public ActiveMission oldMission { get; private set; }
    public ActiveMission newMission { get; private set; }
}
