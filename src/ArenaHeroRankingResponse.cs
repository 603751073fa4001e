/*
 * Replaces Rank, which starts empty, with the list parsed from the rank key.
 */
using System.Collections.Generic;

public class ArenaHeroRankingResponse : ApiResponse
{
    public List<HeroRank> Rank = new List<HeroRank>();

    public override void ParseData(Dictionary<string, object> data)
    {
        Rank = Parser.GetListModel<HeroRank>(data, "rank");
    }
}
