using System.Collections.Generic;

/// <summary>
/// Where the player is in the game: the screens gone through, the last one on top.
/// </summary>
public class GameState
{
    public enum GameScreen
    {
        Home,
        CurrencyShop,
        MissionPopup,
        RanksScreen,
        ShowMatchInfo
    }

    static GameState _instance;

    public static GameState Local
    {
        get { return _instance ?? (_instance = new GameState()); }
    }

    public List<GameScreen> screenStack = new List<GameScreen>();

    /// <summary>How fast the game runs: 1 at normal speed.</summary>
    public float timeScale = 1f;

    public GameScreen previousScreen
    {
        get { return screenStack.Count > 1 ? screenStack[screenStack.Count - 2] : GameScreen.Home; }
    }
}
