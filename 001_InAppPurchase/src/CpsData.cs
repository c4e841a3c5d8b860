/// <summary>
/// Only the outer type of the nested mission data type.
/// </summary>
public class CpsData
{
    /// <summary>A mission that was completed, the one that took its place, and how its completion is shown.</summary>
    public class OldNewMissionData
    {
        public ActiveMission oldMission;
        public ActiveMission newMission;
        public MissionsProgressItem.CompletedStyle completedStyle;
    }
}
