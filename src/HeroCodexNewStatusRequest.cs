using System.Collections.Generic;

/// <summary>
/// Update IsNew Status Request
/// </summary>
public class HeroCodexNewStatusRequest : SocketRequest
{
    /// <summary>
    /// Ids of hero collection entries whose new flag should be cleared. The list is sent as is,
    /// without ConvertListValue, and an empty list is still sent.
    /// </summary>
    public List<long> UserHeroCollectionIds = new List<long>();

    public HeroCodexNewStatusRequest()
    {
    }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"userHeroCollectionIds", UserHeroCollectionIds}
        };
        return param;
    }

    /// <summary>
    /// inherit lại tùy theo command nào
    /// </summary>
    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_COLLECTION_UPDATE_IS_NEW_STATUS;
    }
}
