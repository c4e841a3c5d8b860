/// <summary>
/// A character's animation: its events fire at triggers along it, in groups.
/// </summary>
public class Anim
{
    public enum EventTrigger
    {
        Start,
        Hit,
        End
    }

    public enum EventGroups
    {
        Sound,
        Effect,
        Camera
    }
}
