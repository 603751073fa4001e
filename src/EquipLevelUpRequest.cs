/*
 * Sends the equip level-up command with the target equipment id and the material equipment ids.
 * The material list goes through Parser.ConvertListValue before it is stored in the dictionary.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class EquipLevelUpRequest : SocketRequest
{
    public long targetEquip
    {
        get;
        set;
    }

    public List<long> materialEquip
    {
        get;
        set;
    }

    public EquipLevelUpRequest()
    {
        // The list starts empty rather than null, so callers can add material ids to it directly.
        materialEquip = new List<long>();
    }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("targetEquip", targetEquip);
        dataDict.Add("materialEquip", Parser.ConvertListValue(materialEquip));
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.EQUIP_LEVEL_UP;
    }
}
