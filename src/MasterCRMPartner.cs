/// <summary>
/// Master record for a partner app: its name, app ids, register link, campaign code, signature and
/// secret key strings, and the device type.
/// </summary>
public class MasterCRMPartner : MasterModel {
	public string Name { get; private set; }
	public string AppId { get; private set; }
	public string RegisterLink { get; private set; }
	public string SignatureKey { get; private set; }
	public string CampaignCode { get; private set; }
	public string SecretKey { get; private set; }
	public DeviceType DeviceType { get; private set; }
	public string Aya2AppId { get; private set; }
}
