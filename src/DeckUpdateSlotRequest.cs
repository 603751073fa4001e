/*
 * Sends a deck id, a hero id and a slot position with the DECK_UPDATE_SLOT sub-command.
 */
using System.Collections.Generic;

public class DeckUpdateSlotRequest : SocketRequest
{
    public DeckUpdateSlotRequest()
    { }

    public long DeckId { get; set; }

    public long HeroId { get; set; }

    /// <summary>
    /// Declared as a long and sent as one; no range check is applied here.
    /// </summary>
    public long Position { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("deckId", DeckId);
        data.Add("heroId", HeroId);
        data.Add("position", Position);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.DECK_UPDATE_SLOT;
    }
}
