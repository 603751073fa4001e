/*
 * Stores one entry of a user's hero collection: its master hero and stat ids, rarity, level,
 * receipt time and new flag.
 */
using UnityEngine;

[FirstLetterLowercaseAttribute]
public class UserHeroCollection : UserModel
{
	public UserHeroCollection() { }

	public long	MasterHeroId { get; set; }
	public long	MasterStatId { get; set; }
	public RarityType	Rarity { get; set; }
	public int	Level { get; set; }
	public long	ReceivedDate { get; set; }
	public bool IsNew { get; set; }
}
