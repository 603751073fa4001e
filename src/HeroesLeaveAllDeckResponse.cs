using System.Collections.Generic;

/// <summary>
/// Fills UserDecks from GetPutData&lt;UserDeck&gt;(); the data dictionary passed in is not read.
/// </summary>
public class HeroesLeaveAllDeckResponse : ApiResponse
{
    public List<UserDeck> UserDecks;

    public HeroesLeaveAllDeckResponse()
    { }

    public override void ParseData(Dictionary<string, object> data)
    {
        UserDecks = GetPutData<UserDeck>();
    }
}
