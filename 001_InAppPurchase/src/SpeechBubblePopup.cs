/// <summary>
/// A pop-up that speaks from one side of the screen.
/// </summary>
public class SpeechBubblePopup : Popup
{
    public enum Sides
    {
        Left,
        Right
    }
}
