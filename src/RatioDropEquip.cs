/// <summary>
/// One drop entry: an item, its rate and the bounds on how many drop.
/// </summary>
public class RatioDropEquip
{
	public string ItemId{ get; set; } //itemId
	public float Rate{ get; set; } //rate
	public int MinDrop{ get; set;} //Drop_min
	public int MaxDrop{ get; set;} //Drop_max
}
