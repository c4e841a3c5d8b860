/// <summary>
/// The medal that flies to the status bar when the player ranks up.
/// </summary>
public class RankUpMedal
{
    public static StatusBar StatusBar { get; set; }
}
