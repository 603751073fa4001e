/*
 * Sends a deck id and a MasterBattleType with the DECK_OPTIMIZE sub-command.
 */
using System.Collections.Generic;

public class DeckOptimizeRequest : SocketRequest
{
    public DeckOptimizeRequest()
    { }

    public long DeckId { get; set; }

    public MasterBattleType BattleType { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("deckId", DeckId);
        // The enum value itself goes into the dictionary, while RemoveGmailRequest casts its enum
        // to int first.
        data.Add("battleType", BattleType);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.DECK_OPTIMIZE;
    }
}
