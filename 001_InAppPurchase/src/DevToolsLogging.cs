using System;
using System.IO;

/// <summary>
/// Appends the game's log lines to DevTools.log.
/// </summary>
public class DevToolsLogging
{
    public enum LogLevel
    {
        Info,
        Warning,
        Error
    }

    public static void ToFile(string message, LogLevel level)
    {
        File.AppendAllText("DevTools.log", DateTime.UtcNow.ToString("o") + " " + level + " " + message + Environment.NewLine);
    }
}
