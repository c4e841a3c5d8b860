/// <summary>
/// A mission a player can take on, until its end time.
/// </summary>
public class Mission
{
    public Mission(int id, string title, System.DateTime endTime)
    {
        this.id = id;
        this.title = title;
        this.endTime = endTime;
    }

    public int id { get; private set; }
    public string title { get; private set; }
    public System.DateTime endTime { get; private set; }

    public bool HasEnded()
    {
        return System.DateTime.UtcNow >= endTime;
    }
}
