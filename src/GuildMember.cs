/// <summary>
/// Guild member profile with an optional reference to its guild's info.
/// </summary>
[FirstLetterLowercaseAttribute]
public class GuildMember : BaseModel
{
    public enum MemberStatus
    {
        Requested,
        Accepted,
    }

    /// <summary>
    /// May be null; IsMaster then reports false.
    /// </summary>
    public GuildInfo GuildInfo;

    [KeyName("_id")]
    public string Id { get; set; }

    public long UserId { get; set; }

    public bool DelegateOn { get; set; }

    public string Nickname { get; set; }

    public long AvatarId { get; set; }

    public int Level { get; set; }

    public long LastPlayDate { get; set; }

    public long CheckInTime { get; set; }

    public bool SubMaster { get; set; }

    /// <summary>
    /// True only when GuildInfo is set and its OwnerId equals this member's UserId.
    /// </summary>
    public bool IsMaster()
    {
        return GuildInfo != null && UserId == GuildInfo.OwnerId;
    }

    public long GetLastLoginTime()
    {
        return LastPlayDate;
    }
}
