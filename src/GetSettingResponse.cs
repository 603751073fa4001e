/*
 * Copies the get-setting body into MasterSettingService: the server setting, update-app data,
 * maintenance data and master-data update info. It also replaces the domain used by
 * ApiSetting.GetResourceUrl, and an empty value makes that method fall back to its built-in
 * domain.
 */
using System.Collections.Generic;

public class GetSettingResponse : ApiResponse
{
	public override void ParseData(Dictionary<string, object> data)
	{
		MasterSettingService.ServerSetting = Parser.GetModel<ServerSetting>(data, "serverSetting");
		Service<MasterSettingService>.Instance.UpdateApp = Parser.GetModel<UpdateAppData>(data, "updateApp");
		Service<MasterSettingService>.Instance.Maintenance = Parser.GetModel<MaintenanceData>(data, "maintenance");
		Service<MasterSettingService>.Instance.ForceUpdateData = Parser.GetModel<ForceUpdateData>(data, "updateMasterData");
		ApiSetting.SetResourceDomain(Parser.GetString(data, "resourceDomain"));
	}
}
