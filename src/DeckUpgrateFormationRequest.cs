/*
 * Sends a single FormationType under DECK_UPGRADE_FORMATION; the enum value is stored in the
 * dictionary without being cast to int.
 */
using System.Collections.Generic;

public class DeckUpgrateFormationRequest : SocketRequest
{
    public DeckUpgrateFormationRequest()
    { }

    public FormationType FormationType { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("formationType", FormationType);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.DECK_UPGRADE_FORMATION;
    }
}
