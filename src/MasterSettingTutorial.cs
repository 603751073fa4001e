/*
 * Three plain master models: tutorial ids, a new user's starting values, and the heroes that user
 * starts with. MasterSettingTutorial holds story, cutscene and feature ids plus hero values tagged
 * with DefaultValue. Every setter there except GachaGroup's is private, so only the type itself or
 * reflection can fill them. MasterSettingUser holds starting currency, caps and slot counts, and
 * its HeroesFirstTime list is made of MasterHeroItem entries, each giving a hero id, a rarity and
 * a level.
 */
using System.Collections.Generic;
using System.ComponentModel;

public class MasterSettingTutorial : MasterModel
{
    public MasterSettingTutorial()
    {
    }

    public List<long> CutScenes { get; private set; }

    public List<long> StoriesBeforeFirstBattle { get; private set; }
    public long StoryStartBattle { get; private set; }
    public long StoryUseSkill { get; private set; }
    public long StoryBeforeNickname { get; private set; }
    public List<long> StoriesBeforeSecondBattle { get; private set; }
    public long StorySecondBattle1 { get; private set; }
    public long StorySecondBattle2 { get; private set; }
    public long StorySecondBattle3 { get; private set; }
    public List<long> StoriesAfterSecondBattle { get; private set; }
    public long StoryHomePage { get; private set; }
    public List<StoryKey> StoryKeys { get; private set; }

    public long Gacha { get; private set; }

    /// <summary>
    /// This setter is public, unlike its neighbours, so outside code can change it after loading.
    /// </summary>
    public long GachaGroup { get; set; }

    public long Dungeon { get; private set; }

    public long CastleRush { get; private set; }

    /// <summary>
    /// These DefaultValue attributes are metadata only; each property still starts at 0 until
    /// something fills it.
    /// </summary>
    [DefaultValue(1)]
    public long StrengthenHeroBase { get; private set; }
    [DefaultValue(36)]
    public long StrengthenHeroMaterial1 { get; private set; }

    [DefaultValue(38)]
    public long StrengthenHeroMaterial2 { get; private set; }

    [DefaultValue(38)]
    public long StrengthenHeroMaterial3 { get; private set; }

    [DefaultValue(1)]
    public long OverlimitHeroBase { get; private set; }

    [DefaultValue(1)]
    public long OverlimitHeroMaterial1 { get; private set; }

    [DefaultValue(1)]
    public long OverlimitHeroMaterial2 { get; private set; }

    [DefaultValue(1)]
    public long OverlimitHeroMaterial3 { get; private set; }

    [DefaultValue(36)]
    public long SellHero1 { get; private set; }

    [DefaultValue(36)]
    public long SellHero2 { get; private set; }

    [DefaultValue(38)]
    public long SellHero3 { get; private set; }

    [DefaultValue(38)]
    public long SellHero4 { get; private set; }

    [DefaultValue(38)]
    public long SellHero5 { get; private set; }

    [DefaultValue(2)]
    public long RankUpHero1 { get; private set; }

    [DefaultValue(1)]
    public long RankUpHero2 { get; private set; }
}

public class MasterSettingUser : MasterModel
{
    public MasterSettingUser()
    {
    }

    public int Stamina { get; set; }

    public int MaxStamina { get; set; }

    public int Gold { get; set; }

    public int Ruby { get; set; }

    public int Honor { get; set; }

    public int MaxHonor { get; set; }

    public int Topaz { get; set; }

    public int MaxLevelNewbie { get; set; }

    public int DefaultHeroSlot { get; set; }

    public int MaxHeroSlot { get; set; }

    public int DefaultEquipSlot { get; set; }

    public int MaxEquipSlot { get; set; }

    public int DefaultHeroMaterialSlot { get; set; }

    public int MaxHeroMaterialSlot { get; set; }

    public long DefaultAvatarId { get; set; }

    public List<MasterHeroItem> HeroesFirstTime { get; set; }
}

/// <summary>
/// One entry of MasterSettingUser.HeroesFirstTime; it derives from BaseModel rather than
/// MasterModel.
/// </summary>
public class MasterHeroItem : BaseModel
{
    public MasterHeroItem()
    {
    }

    public long HeroId { get; set; }

    public RarityType Rarity { get; set; }

    public int Level { get; set; }
}
