/// <summary>
/// Pairs a source id and count with a destination id, plus a name and description.
/// </summary>
public class MasterItemExchange : MasterModel
{
	public string Name {
		get;
		private set;
	}

	public string Description {
		get;
		private set;
	}

	public long SourceId {
		get;
		set;
	}

	public int SourceNumber {
		get;
		set;
	}

	public long DestId {
		get;
		set;
	}
}
