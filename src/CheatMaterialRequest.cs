/*
 * Cheat command that wraps a list of material entries under listMaterial and sends it with
 * CHEAT_USER_MATERIAL.
 */
using System.Collections.Generic;

public class CheatMaterialRequest : SocketRequest
{
    /// <summary>
    /// Starts as an empty list, so GetParam sends an empty list rather than null unless a caller
    /// replaces it; each entry is a raw key-value dictionary.
    /// </summary>
    public List<Dictionary<string, object>> Param = new List<Dictionary<string, object>>();

    public CheatMaterialRequest()
    {

    }


    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.CHEAT_USER_MATERIAL;
    }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("listMaterial", Param);
        return data;
    }
}
