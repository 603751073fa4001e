/// <summary>
/// Price record with an active flag, a start and end time held as strings, a price and a count.
/// </summary>
public class GachaPrice : BaseModel {
	public bool Active { get; set; }
	public string StartTime { get; set; }
	public string EndTime { get; set; }
	public int Price { get; set; }
	public int Times { get; set; }
}
