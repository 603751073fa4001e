/*
 * Fills UserBattleDecks through GetPutData<UserBattleDeck>(); the data argument is not read.
 */
using System.Collections.Generic;

public class BatteUpdateDeckResponse : ApiResponse
{
    public List<UserBattleDeck> UserBattleDecks;

    public override void ParseData(Dictionary<string, object> data)
    {
        UserBattleDecks = GetPutData<UserBattleDeck>();
    }
}
