using UnityEngine;

/// <summary>
/// The frame's time step and the game's time scale, for effects that follow the game's speed.
/// </summary>
public static class DeltaUtilities
{
    public static float Delta
    {
        get { return Time.deltaTime; }
    }

    public static float TIME_SCALE
    {
        get { return GameState.Local.timeScale; }
    }
}
