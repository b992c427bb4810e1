using System;

/// <summary>
/// Formats the level timer for its label.
/// </summary>
public static class TimerFormat
{
    /// <summary>
    /// Minutes and seconds, two digits each, e.g. 149 gives "02:29".
    /// </summary>
    public static string FormatTime(int seconds)
    {
        return String.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }
}
