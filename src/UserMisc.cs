/*
 * Tracks the quantity of one miscellaneous item and caches its master entry lazily; ResetCache
 * clears it so the next Master read reloads it.
 */
using UnityEngine;

[FirstLetterLowercaseAttribute]
public class UserMisc : UserMasterModel
{
	private MasterMisc _master;

	public UserMisc()
	{
		Id = -1;
	}

	public int Quantity { get; set; }

	public override void ResetCache()
	{
		base.ResetCache();
		_master = null;
	}

	public MasterMisc Master
	{
		get
		{
			if (_master == null)
				_master = DataService<long, MasterData>.Instance.Get<MasterMisc>(MasterId);
			return _master;
		}
	}
}
