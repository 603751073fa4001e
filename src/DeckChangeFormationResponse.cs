/*
 * Fills UserDecks through GetPutData<UserDeck>() and does not read the data argument, like the
 * other deck responses here.
 */
using System.Collections.Generic;

public class DeckChangeFormationResponse : ApiResponse
{
    public List<UserDeck> UserDecks;

    public DeckChangeFormationResponse()
    { }

    public override void ParseData(Dictionary<string, object> data)
    {
        UserDecks = GetPutData<UserDeck>();
    }
}
