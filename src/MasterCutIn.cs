/// <summary>
/// Cut-in record holding a template id, a sound id and two image ids.
/// </summary>
public class MasterCutIn : MasterModel {
	public string Name { get; private set; }
	public long Template { get; private set; }
	public long Sound { get; private set; }
	public long ImageName { get; private set; }
	public long ImageNickname { get; private set; }
}
