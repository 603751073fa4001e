/*
 * Sends one deck id and the hero ids to take out of it under DECK_REMOVE_HERO;
 * HeroesLeaveAllDeckRequest sends heroIds with no deck id.
 */
using System.Collections.Generic;

public class DeckRemoveHeroRequest : SocketRequest
{
    public DeckRemoveHeroRequest()
    { }

    public long DeckId { get; set; }

    public List<long> HeroIds { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("deckId", DeckId);
        data.Add("heroIds", HeroIds);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.DECK_REMOVE_HERO;
    }
}
