/*
 * Fills UserDecks from GetPutData<UserDeck>() rather than from the data argument.
 */
using System.Collections.Generic;

public class DeckRemoveHeroResponse : ApiResponse
{
    public List<UserDeck> UserDecks;

    public DeckRemoveHeroResponse()
    { }

    public override void ParseData(Dictionary<string, object> data)
    {
        UserDecks = GetPutData<UserDeck>();
    }
}
