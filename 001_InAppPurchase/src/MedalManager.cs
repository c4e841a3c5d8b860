/// <summary>
/// The medal and title plate that the top bar shows for the player's medals.
/// </summary>
public class MedalManager
{
    public class TopBarLevelInfo
    {
        public string medalAtlasSpritename;
        public string titlePlateAtlasSpritename;
    }

    static MedalManager _instance;

    public static MedalManager Instance
    {
        get { return _instance ?? (_instance = new MedalManager()); }
    }

    public TopBarLevelInfo GetTopBarLevelInfo(int medals)
    {
        int rank = medals / 100 + 1;
        return new TopBarLevelInfo { medalAtlasSpritename = "Medal " + rank, titlePlateAtlasSpritename = "Title Plate " + rank };
    }
}
