/*
 * Sends only a list of hero ids under DECK_REMOVE_HERO_IN_ALL_DECKS; unlike DeckRemoveHeroRequest,
 * no deck id is included.
 */
using System.Collections.Generic;

public class HeroesLeaveAllDeckRequest : SocketRequest
{
    public HeroesLeaveAllDeckRequest()
    { }

    public List<long> HeroIds { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("heroIds", HeroIds);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.DECK_REMOVE_HERO_IN_ALL_DECKS;
    }
}
