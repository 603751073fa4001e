/*
 * Gacha banner entry whose type selects hero or equip master data.
 */
using System;

public class GachaBannerItem : BaseModel
{
    public GachaResultType Type { get; set; }

    public long ItemId { get; set; }

    public RarityType Rarity { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Resolved on each read; null unless Type matches, so at most one of Hero and Equip is
    /// non-null.
    /// </summary>
    public MasterHero Hero => Type == GachaResultType.Hero ? Service<HeroService>.Instance.GetMasterHeroById(ItemId) : null;

    public MasterEquip Equip => Type == GachaResultType.Equip ? Service <EquipService>.Instance.GetMasterEquipById ( ItemId) : null;
}
