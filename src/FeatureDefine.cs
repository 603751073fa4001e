/// <summary>
/// Feature identifiers with explicit values running from 0 to 40 without gaps, grouped by area, and
/// NONE as zero. Because each number is written out, inserting a member requires choosing its value
/// by hand.
/// </summary>
public enum FeatureDefine
{
    NONE = 0,

    FRIEND = 1,
    GUILD = 2,

    QUEST = 3,
    QUEST_NEWBIE = 4,

    //装備
    EQUIP = 5,
    EQUIP_LIST = 6,
    EQUIP_ADD = 7,
    EQUIP_STRENGTHEN = 8,
    EQUIP_SELL = 9,
    EQUIP_EXPAND = 10,
    EQUIP_CODEX = 11,

    //Hero
    HERO = 12,
    HERO_LIST = 13,
    HERO_EDIT_DECK = 14,
    HERO_STRENGTHEN = 15,
    HERO_EVOL = 16,
    HERO_EVOL_RANKUP = 17,
    HERO_EVOL_OVER_LIMIT = 18,
    HERO_EVOL_FUSION = 19,
    HERO_SELL = 20,
    HERO_FORMATION = 21,
    HERO_CODEX = 22,
    HERO_ITEM_LIST = 23,
    HERO_MATERIAL_LIST = 24,

    MAIL_BOX = 25,
    GACHA = 26,

    //Battle
    BATTLE = 27,
    BATTLE_RUSH = 28,
    BATTLE_ARENA = 29,
    BATTLE_RAID = 30,
    ADVENTURE = 31,
    ADVENTURE_MISSION = 32,
    ADVENTURE_DUNGEON = 33,
    ADVENTURE_TOWER = 34,
    ADVENTURE_DOCUMENTARY = 35,

    /// <summary>
    /// The final group covers standalone screens not tied to a heading group.
    /// </summary>
    DRESSING_ROOM = 36,
    SHOP = 37,
    PASS_BONUS = 38,
    CHAT = 39,
    SETTING = 40,
}
