/// <summary>
/// Holds a guild screen status and whether the player is a newbie.
/// </summary>
public class GuildStatusInfo
{
    public GuildScreenStatus Status;

    public bool IsNewbie;
}
