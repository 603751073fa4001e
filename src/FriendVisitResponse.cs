/*
 * Parses a friend visit reply into two hero lists, read from the arenaHeroes and raidHeroes1 keys;
 * only ParseData can set them.
 */
using System.Collections.Generic;

public class FriendVisitResponse : ApiResponse {
    public List<UserHero> ListArenaHero {
        get;
        private set;
    }

    public List<UserHero> ListRaidHero1 {
        get;
        private set;
    }

    public override void ParseData(Dictionary<string, object> data) {
        ListArenaHero = Parser.GetListModel<UserHero>(data, "arenaHeroes");
        ListRaidHero1 = Parser.GetListModel<UserHero>(data, "raidHeroes1");
    }
}
