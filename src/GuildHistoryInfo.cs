/*
 * Guild history entry: which user performed which action, and when.
 */
using System;

[FirstLetterLowercaseAttribute]
public class GuildHistoryInfo : BaseModel
{
    public long UserId { get; set; }

    public string UserName { get; set; }

    public GuildHistoryAction Action { get; set; }

    public long Time { get; set; }
}
