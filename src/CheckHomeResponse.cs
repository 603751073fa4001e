/*
 * Reads three booleans from the response, then hands the whole data dictionary to
 * MaintenanceService.CheckUpdateAppAndMaintenance.
 */
using System.Collections.Generic;

public class CheckHomeResponse : ApiResponse
{
    public CheckHomeResponse()
    { }

    public bool hasLoginBonus { get; set; }

    public bool hasPassBonus { get; set; }

    public bool hasNewDay { get; set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        hasLoginBonus = Parser.GetBool(data, "hasLoginBonus");
        hasPassBonus = Parser.GetBool(data, "hasPassBonus");
        hasNewDay = Parser.GetBool(data, "hasNewDay");
        // Called on every parse with the raw dictionary, whatever the three flags hold.
        Service<MaintenanceService>.Instance.CheckUpdateAppAndMaintenance(data);
    }
}
