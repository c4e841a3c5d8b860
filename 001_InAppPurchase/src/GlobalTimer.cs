using System;

/// <summary>
/// The time as the game server last told it.
/// </summary>
public static class GlobalTimer
{
    public static DateTime timeFromServer { get; set; }
}
