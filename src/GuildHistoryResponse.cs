/*
 * Parses a guild history reply, turning the list under "histories" into GuildHistoryInfo models in
 * ListHistory.
 */
using System.Collections.Generic;

public class GuildHistoryResponse : ApiResponse
{
    public List<GuildHistoryInfo> ListHistory { get; private set; }

    public override void ParseData(Dictionary<string, object> data)
    {

        ListHistory = Parser.GetListModel<GuildHistoryInfo>(data, "histories");
    }
}
