/*
 * Converts a count of Unix epoch seconds to a UTC DateTime.
 */
using System;

public static class TimeUtil
{
    public static DateTime FromEpoch(int seconds)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
    }
}
