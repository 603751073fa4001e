/*
 * Sends a deck id and the formation id to apply to it under DECK_CHANGE_FORMATION; both are longs
 * and are sent as 0 when unset.
 */
using System.Collections.Generic;

public class DeckChangeFormationRequest : SocketRequest
{
    public DeckChangeFormationRequest()
    { }

    public long DeckId { get; set; }

    public long FormationId { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("deckId", DeckId);
        data.Add("formationId", FormationId);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.DECK_CHANGE_FORMATION;
    }
}
