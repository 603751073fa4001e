/*
 * Resolves string keys to item ids for images and bundles. On the first request for a key,
 * GetImage and GetBundle search their list in order. They then store the answer in a per-list
 * dictionary, storing -1 when nothing matched, so later calls for that key skip the search.
 * ResetCache empties both dictionaries, so it has to run after Images or Bundles change; otherwise
 * old answers keep coming back.
 */
using System.Collections.Generic;
using System.Linq;

public class MasterSettingResource : MasterModel
{
    /// <summary>
    /// Maps a key to an ItemId from Images, holding -1 for keys already searched and not found.
    /// </summary>
    private Dictionary<string, long> _images = new Dictionary<string, long>();
    /// <summary>
    /// Same kind of map for Bundles, filled only by GetBundle.
    /// </summary>
    private Dictionary<string, long> _bundles = new Dictionary<string, long>();

    public MasterSettingResource()
    {
    }

    public List<ItemResource> Images { get; set; }
    public List<ItemResource> Bundles { get; set; }
    public List<HeroTypeSetting> IconHeroTypes { get; set; }

    public List<SoundSetting> Sounds { get; set; }

    public List<SoundSetting> SoundEffects { get; set; }

    public List<SoundSetting> SystemVoices { get; set; }

    public List<long> ListBackground { get; set; }

    public List<long> ListMidground { get; set; }

    public List<long> ListGround { get; set; }

    public List<long> ListFrontground { get; set; }

    public long Environment { get; set; }

    public override void ResetCache()
    {
        base.ResetCache();
        // New dictionaries are created instead of clearing the old ones; either way, the next
        // lookup searches the current lists again.
        _images = new Dictionary<string, long>();
        _bundles = new Dictionary<string, long>();
    }

    /// <summary>
    /// Returns the ItemId of the first Images entry whose Key equals key, or -1. Example: Images
    /// with Gold→12 and Ruby→15; GetImage("Ruby") searches, returns 15 and stores it, a repeat call
    /// returns 15 from the map, and GetImage("Honor") returns -1 and stores -1. A null key throws
    /// from the dictionary lookup.
    /// </summary>
    public long GetImage(string key)
    {
        if (_images.ContainsKey(key))
        {
            return _images[key];
        }

        // Null entries are skipped, and when keys repeat the first match wins.
        var item = Images.FirstOrDefault(x => x != null && x.Key.Equals(key));

        var value = -1L;

        if (item != null)
            value = item.ItemId;

        _images[key] = value;
        return value;
    }

    public long GetBundle(string key)
    {
        if (_bundles.ContainsKey(key))
        {
            return _bundles[key];
        }

        // When two entries share a key the earlier one wins and the later one is never reached.
        var item = Bundles.FirstOrDefault(x => x.Key.Equals(key));

        var value = -1L;

        if (item != null)
            value = item.ItemId;

        _bundles[key] = value;
        return value;
    }
}

/// <summary>
/// String constants grouped by prefix (Icon, Story, Sound) plus some battle names. Because they are
/// const, their values are compiled into each place that uses them.
/// </summary>
public class R
{
    public const string IconStamina = "Stamina";
    public const string IconStaminaArena = "StaminaArena";
    public const string IconRuby = "Ruby";
    public const string IconBoughtRuby = "BoughtRuby";
    public const string IconGold = "Gold";
    public const string IconTopaz = "Topaz";
    public const string IconHonor = "Honor";
    public const string IconGuildPoint = "GuildPoint";
    public const string IconCastlePoint = "CastlePoint";
    public const string IconDungeonPoint = "DungeonPoint";
    public const string IconChat = "Chat";
    public const string IconSetting = "Setting";
    public const string IconSummonTicket = "SummonTicket";
    public const string IconOther = "Other";
    public const string IconFriendPoint = "FriendPoint";
    public const string IconPackage = "Package";
    public const string IconKey = "Key";
    public const string IconExp = "Exp";
    public const string IconCommander = "Commander";
    public const string IconCommonPoint = "CommonPoint";
    public const string IconEventPoint = "EventPoint";
    public const string Icon7KsPoint = "7KsPoint";

    public const string Story1Char = "Story1Char";

    public const string Story2Char = "Story2Char";

    public const string StoryBattle = "StoryBattle";

    public const string SoundHomePage = "HomePage";
    public const string SoundAdventureMap = "AdventureMap";
    public const string Sound = "NextWave";
    public const string ArenaBattle = "ArenaBattle";
    public const string NormalBattle = "NormalBattle";
    public const string CastleRushBattle = "CastleRushBattle";
    public const string CastleTowerBattle = "CastleTowerBattle";
    public const string RealtimeBattle = "RealtimeBattle";
    public const string SoundRaidBattle = "RaidBattle";
    public const string SoundDungeonBattle = "DungeonBattle";
    public const string SoundWinBattle = "WinBattle";
    public const string SoundLoseBattle = "LoseBattle";

    public const string SoundFallingSound = "FallingSound";

    public const string SoundDropBox = "DropBox";

    public const string SoundOpenBox = "OpenBox";

    public const string SoundTypeMessage = "TypeMessage";

    public const string SoundGacha = "Gacha";
}
