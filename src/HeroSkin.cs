/*
 * Holds a hero skin id with its equip stats; the parameterless constructor starts Stats as an
 * empty list.
 */
using System;
using System.Collections.Generic;

using Object = System.Object;

[FirstLetterLowercase]
public class HeroSkin : BaseModel
{
    public HeroSkin()
    {
        Stats = new List<EquipStat>();
    }

    /// <summary>
    /// Keeps the passed list itself, so a null argument leaves Stats null.
    /// </summary>
    public HeroSkin(long id, List<EquipStat> statsList)
    {
        MasterHeroSkinId = id;
        Stats = statsList;
    }

    public long MasterHeroSkinId { get; set; }

    public List<EquipStat> Stats { get; set; }
}
