/*
 * Adds nothing to GetGuildInfoResponse, so all parsing is inherited; it only gives this reply its
 * own type.
 */
using DG.Tweening;

public class GuildInfoJoinNewbieResponse : GetGuildInfoResponse
{

    public GuildInfoJoinNewbieResponse()
    {
        
    } 
}
