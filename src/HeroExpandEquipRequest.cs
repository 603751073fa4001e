/*
 * Sends the hero expand-equip command with three values: the hero id, the material id and the
 * equipment slot type to expand.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using com.lanbeto.aya2.flatbuffers.api;

public class HeroExpandEquipRequest : SocketRequest
{
    public long heroId
    {
        get;
        set;
    }

    public long materialId
    {
        get;
        set;
    }

    public EquipSlotType slotType
    {
        get;
        set;
    }

    public HeroExpandEquipRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("heroId", heroId);
        dataDict.Add("materialId", materialId);
        // The slot type is stored as the EquipSlotType enum value itself, with no conversion to an
        // int or a string.
        dataDict.Add("slotType", slotType);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.HERO_EXPAND_EQUIP;
    }
}
