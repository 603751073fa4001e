/*
 * Sends a battle deck id and the list of deck ids to put in it, with the DECK_UPDATE_BATTLE_DECK
 * sub-command.
 */
using System.Collections.Generic;

public class BatteUpdateDeckRequest : SocketRequest
{
    public BatteUpdateDeckRequest()
    { }

    public long BattleDeckId { get; set; }

    public List<long> DeckIds { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("battleDeckId", BattleDeckId);
        // The DeckIds list itself goes into the dictionary, not a copy, and an unset list is
        // stored as null.
        data.Add("deckIds", DeckIds);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.DECK_UPDATE_BATTLE_DECK;
    }
}
