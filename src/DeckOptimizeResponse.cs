/*
 * Fills UserDecks from GetPutData<UserDeck>(); the data dictionary passed in is not read.
 */
using System.Collections.Generic;

public class DeckOptimizeResponse : ApiResponse
{
    public List<UserDeck> UserDecks;

    public DeckOptimizeResponse()
    { }

    public override void ParseData(Dictionary<string, object> data)
    {
        UserDecks = GetPutData<UserDeck>();
    }
}
