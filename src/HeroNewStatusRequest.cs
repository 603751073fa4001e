using System.Collections.Generic;

/// <summary>
/// Update IsNew Status Request
/// </summary>
public class HeroNewStatusRequest : SocketRequest
{
    public HeroNewStatusRequest()
    {
    }

    /// <summary>
    /// Sends no ids, so the command applies to the user's heroes as a whole rather than to chosen
    /// ones.
    /// </summary>
    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
        };
        return param;
    }

    /// <summary>
    /// inherit lại tùy theo command nào
    /// </summary>
    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_UPDATE_IS_NEW_STATUS;
    }
}
