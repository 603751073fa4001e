/*
 * Holds a user's progress in login events and looks entries up by master event id, using a linear
 * scan that returns the first match.
 */
using System.Collections.Generic;

public class UserLoginEvent : UserModel
{
    public UserLoginEvent()
    {
    }

    public List<LoginEvent> loginEvents { get; set; }

    /// <summary>
    /// Returns -1 when no event matches, which keeps absence distinct from a real count of zero.
    /// </summary>
    public int GetDayCount(long eventId)
    {
        for (int i = 0; i < loginEvents.Count; i++)
        {
            if (loginEvents[i].masterLoginEventId == eventId)
            {
                return loginEvents[i].count;
            }
        }
        return -1;
    }

    /// <summary>
    /// Same scan as GetDayCount, but returns the whole entry, or null when absent.
    /// </summary>
    public LoginEvent GetLoginEvent(long eventId)
    {
        for (int i = 0; i < loginEvents.Count; i++)
        {
            if (loginEvents[i].masterLoginEventId == eventId)
            {
                return loginEvents[i];
            }
        }
        return null;
    }
}

/// <summary>
/// Per-user state for one login event: its master id, day count and last receive time.
/// </summary>
public class LoginEvent : BaseModel
{
    public LoginEvent()
    {
    }

    public long masterLoginEventId { get; set; }

    public int count { get; set; }

    public long lastReceiveLoginEventTime { get; set; }
}
