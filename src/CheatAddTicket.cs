/*
 * Sends a ticket cheat command carrying a list of item ids with counts, which the Parser converts
 * before sending.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class CheatAddTicketRequest : SocketRequest
{
	public List<MasterShopItem> ticketItems { get; set; }

	public override Dictionary<string,object> GetParam()
	{
		var param = new Dictionary<string, object>();
		param.Add("ticketItems",Parser.ConvertListModel<MasterShopItem>(ticketItems));
		return param;
	}

	public override SubCmd GetCommand()
	{
		return SubCmd.CHEAT_USER_TICKET;
	}
}

/// <summary>
/// Pairs an item id with a count; no parameterless constructor is declared, so both values are set
/// at construction.
/// </summary>
public class MasterShopItem : BaseModel {

    public MasterShopItem(long id, int num)
    {
        ItemId = id;
        Number = num;
    }
    public long ItemId
    {
        get;
        set;
    }
    public int Number
    {
        get;
        set;
    }
}
