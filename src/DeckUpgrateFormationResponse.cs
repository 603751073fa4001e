/*
 * Fills UserFormations from GetPutData<UserFormation>() rather than from the data argument, which
 * is not read.
 */
using System.Collections.Generic;

public class DeckUpgrateFormationResponse : ApiResponse
{
    public List<UserFormation> UserFormations;

    public DeckUpgrateFormationResponse()
    { }

    public override void ParseData(Dictionary<string, object> data)
    {
        UserFormations = GetPutData<UserFormation>();
    }
}
