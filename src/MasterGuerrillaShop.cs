/*
 * Shop master record whose Items and CharacterSerif id lists are turned into cached record lists
 * by looking each id up in the shared data service. ParseDict fills the fields through the base
 * parser, then sets Story to 1 when it came out as 0. ResetCache clears both cached lists, so the
 * next read of ListShopItem or Serifs rebuilds them from the current ids.
 */
using System.Collections.Generic;


public class MasterGuerrillaShop : MasterModel
{
    private List<MasterGuerrillaShopItem> _listShopItem;
    private List<MasterNotifyMessage> _serifs;
    public MasterGuerrillaShop()
    {
    }

    /// <summary>
    /// Thời gian bắt đầu hiển thị popup giảm giá
    /// </summary>
    public long StartTime
    {
        get;
        set;
    }

    /// <summary>
    /// Thời gian kết thúc của shop giảm giá
    /// </summary>
    public long EndTime
    {
        get;
        set;
    }

    /// <summary>
    /// 000014 5    INT32    avatar_display
    /// </summary>
    public MasterSkinAvatar Avatar
    {
        get;
        set;
    }

    public List<long> CharacterSerif
    {
        get;
        set;
    }

    public long Story
    {
        get;
        set;
    }


    /// <summary>
    /// 0007BC 199    INT32    items - Because Master data is not support List<MasterGuerrillaShopItem>, items are a list of masterguerrillashopitem id.
    /// </summary>
    public List<long> Items
    {
        get;
        set;
    }

    public override void ResetCache()
    {
        base.ResetCache();

        // Without clearing these, ListShopItem and Serifs would keep returning lists built from
        // the old ids.
        _listShopItem = null;
        _serifs = null;
    }

    public override void ParseDict(Dictionary<string, object> dict)
    {
        base.ParseDict(dict);

        // This runs after base.ParseDict, so the default replaces a zero left by the parse instead
        // of being overwritten by it.
        if(Story == 0)
        {
            Story = 1;
        }
    }

    public List<MasterGuerrillaShopItem> ListShopItem
    {
        get
        {
            if (_listShopItem == null)
            {
                _listShopItem = new List<MasterGuerrillaShopItem>();

                // A null Items list still caches an empty list, so callers get an empty list
                // rather than null.
                if (Items != null)
                {
                    foreach (long id in Items)
                    {
                        var item = DataService<long, MasterData>.Instance.Get<MasterGuerrillaShopItem>(id);
                        // Ids with no matching record are skipped, so the result can be shorter
                        // than Items.
                        if (item != null)
                        {
                            _listShopItem.Add(item);
                        }
                    }
                }
            }
            return _listShopItem;
        }
    }

    public List<MasterNotifyMessage> Serifs
    {
        get
        {
            if (_serifs == null)
            {
                _serifs = new List<MasterNotifyMessage>();
                // Same rule as ListShopItem: a null CharacterSerif gives an empty list, and ids
                // with no matching record are dropped.
                if (CharacterSerif != null)
                {
                    foreach (long id in CharacterSerif)
                    {
                        var item = DataService<long, MasterData>.Instance.Get<MasterNotifyMessage>(id);
                        if (item != null)
                        {
                            _serifs.Add(item);
                        }
                    }
                }
            }

            return _serifs;
        }
    }
}
