/*
 * Parses the startup reply: it stores the server time and timezone, then updates global state by
 * setting the server settings, running the update and maintenance check and setting the resource
 * domain.
 */
using System.Collections.Generic;

public class StartupResponse : ApiResponse
{
	public long CurrentTime { get; private set; }

	public int Timezone { get; private set; }

	public override void ParseData(Dictionary<string, object> data)
	{
		CurrentTime = Parser.GetLong(data, "currentTime");
		Timezone = Parser.GetInt(data, "timezone");

		MasterSettingService.ServerSetting = Parser.GetModel<ServerSetting>(data, "serverSetting");
		Service<MaintenanceService>.Instance.CheckUpdateAppAndMaintenance(data);
		ApiSetting.SetResourceDomain(Parser.GetString(data, "resourceDomain"));
	}
}
