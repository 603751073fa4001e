/// <summary>
/// Currency amount record; Number is read from the TotalNumber key.
/// </summary>
public class MasterCurrencyItem : BaseModel {
	public CurrencyType Type { get; private set; }

	[KeyName("TotalNumber")]
	public int Number { get; private set; }
}
