/*
 * Holds dungeon exchange entries and finds one by string id, keeping each hit in a dictionary that
 * ResetCache replaces with an empty one. On a miss, GetItem scans ExchangeItems in order. Misses
 * are not remembered, so an unknown id is rescanned on every call and returns null.
 */
using System.Collections.Generic;

public class MasterSettingDungeon : MasterModel {
    private Dictionary<string, DungeonExchangeItem> _exchangeItems = new Dictionary<string, DungeonExchangeItem>();

    /// <summary>
    /// Danh sách package đủ điều kiện quy đổi
    /// </summary>
    public List<DungeonExchangeItem> ExchangeItems { get; set; }

    public override void ResetCache() {
        base.ResetCache();
        _exchangeItems = new Dictionary<string, DungeonExchangeItem>();
    }

    public DungeonExchangeItem GetItem(string id)
    {
        if (_exchangeItems.ContainsKey(id))
        {
            return _exchangeItems[id];
        }
        foreach (var item in ExchangeItems)
        {
            // With duplicate ids, the first entry in list order is returned and cached.
            if (item.Id.Equals(id))
            {
                _exchangeItems[id] = item;
                return item;
            }
        }
        return null;
    }
}
