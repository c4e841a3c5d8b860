/// <summary>
/// Holds a single skill level value for a chosen mission.
/// </summary>
public class SelectedMissionInfo
{
    public int skillLevel;
}
