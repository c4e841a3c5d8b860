/// <summary>
/// An animation event with the trigger it fires at.
/// </summary>
public class TriggerAndEvent
{
    /// <summary>
    /// Both fields are public and may be left null.
    /// </summary>
    public Anim.EventTrigger trigger;
    public AnimEvent animEvent;
}
