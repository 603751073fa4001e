/*
 * Holds per-user session metadata: ids, data and resource versions, login day, a guild newbie
 * count and a new-day flag.
 */
using UnityEngine;

public class UserMeta : UserModel
{
	public UserMeta() { }

	public long	UserId { get; set; }
	public string UniqueId { get; set; }
	public long DataVersion { get; set; }
	public long ResourceVersion { get; set; }
	public int LocalLoginDay { get; set; }
	public int ShowGuildNewbieCount { get; set; }
	public bool IsNewDay { get; set; }
}
