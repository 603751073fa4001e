/// <summary>
/// Per-user exchange counts for one exchange item inside a dungeon, identified by DungeonId and
/// ExchangeItemId. The matching master item is looked up in that dungeon's ExchangeItems and
/// cached.
/// </summary>
[FirstLetterLowercase]
public class UserDungeonExchangeItem : UserModel {
	public UserDungeonExchangeItem() {
		this.DungeonId = -1;
		this.ExchangeItemId = string.Empty;
		this.TimesInMonth = 0;
		this.TimesTotal = 0;
		this.Id = -1;
	}

	public UserDungeonExchangeItem(string exchangeId, long dungeonId) {
		this.DungeonId = dungeonId;
		this.ExchangeItemId = exchangeId;
		this.TimesInMonth = 0;
		this.TimesTotal = 0;
		this.Id = -1;
		// Any non-positive dungeon id is normalized to -1, which also makes ExchangeItem return
		// null.
		if (DungeonId <= 0) {
			DungeonId = -1;
		}
	}

	public long DungeonId {
		get;
		set;
	}

	public string ExchangeItemId {
		get;
		set;
	}

	public int TimesTotal {
		get;
		set;
	}

	public int TimesInMonth {
		get;
		set;
	}

	public long Month {
		get;
		set;
	}

	private DungeonExchangeItem _exchangeItem;

	public override void ResetCache() {
		base.ResetCache();
		_exchangeItem = null;
	}

	public DungeonExchangeItem ExchangeItem {
		get {
			// The lookup runs only for a positive DungeonId and while nothing is cached; an
			// unmatched id leaves the cache null, so the lookup repeats on the next access.
			if (_exchangeItem == null && DungeonId > 0) {
				MasterDungeon masterdungeon = Service<DungeonService>.Instance.GetMasterById(DungeonId);
				foreach (DungeonExchangeItem item in masterdungeon.ExchangeItems) {
					if (item.Id.Equals(this.ExchangeItemId)) {
						_exchangeItem = item;
						break;
					}
				}
			}
			return _exchangeItem;
		}
	}

	public bool IsValidCommonNow () {
	    return true;
	}

	public bool IsValidEventNow() {
		if (ExchangeItem == null) return false;
		// LimitNumber 0 means unlimited; otherwise a limit of 5 allows TimesTotal 0 to 4.
		// TimesInMonth is not checked here.
		if (ExchangeItem.LimitNumber == 0) {
			return true;
		}
		if (TimesTotal >= this.ExchangeItem.LimitNumber) {
			return false;
		}
		return true;
	}

	public static bool Compare(UserModel t1, UserModel t2) {
		UserDungeonExchangeItem item1 = t1 as UserDungeonExchangeItem;
		UserDungeonExchangeItem item2 = t2 as UserDungeonExchangeItem;
		// Two items match if they share an Id, or if they have the same dungeon and exchange item
		// pair.
		if (item1.Id.Equals(item2.Id)) {
			return true;
		}
		if (item1.DungeonId.Equals(item2.DungeonId) &&  item1.ExchangeItemId.Equals(item2.ExchangeItemId)) {
			return true;
		}
		return false;
	}
}
