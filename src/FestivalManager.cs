using System;

/// <summary>
/// Festival times; no game server is asked, so the time now is this machine's, in UTC.
/// </summary>
public class FestivalManager
{
    public DateTime serverNow
    {
        get { return DateTime.UtcNow; }
    }
}
