/// <summary>
/// A short message shown over the screen for some seconds.
/// </summary>
public class StandardToast
{
    public string text { get; private set; }
    public object icon { get; private set; }
    public float seconds { get; private set; }

    public static StandardToast Create(string text, object icon, float seconds)
    {
        return new StandardToast { text = text, icon = icon, seconds = seconds };
    }
}
