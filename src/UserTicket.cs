/*
 * Holds how many of one ticket a player owns. Its master is looked up again on every access.
 */
using JsonFx.Json;

/// <summary>
/// チケット
/// </summary>
[FirstLetterLowercaseAttribute]
public class UserTicket : UserMasterModel
{
	public UserTicket()
	{
	}
	
	/// <summary>
	/// 所持数
	/// </summary>
	public int Number { get; set; }

	public MasterTicket Master
	{
		get { return Service<TicketService>.Instance.GetMasterById(this.MasterId); }
	}
}
