/*
 * Holds a user's currency balances.
 */
using UnityEngine;

[FirstLetterLowercaseAttribute]
public class UserMoney : UserModel
{
	public UserMoney() { }

    public long Gold { get; set; }

    public long FreeRuby { get; set; }

    public long BoughtRuby { get; set; }

    /// <summary>
    /// Computed, not stored: 30 free plus 20 bought gives 50.
    /// </summary>
    public long Ruby { get { return FreeRuby + BoughtRuby; } }

	public long Topaz { get; set; }

	public long Honor { get; set; }

	public long CastleRushPoint	{ get; set; }
}
