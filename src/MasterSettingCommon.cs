using System.Collections.Generic;

public class MasterSettingCommon : MasterModel {
    /// <summary>
    /// Thời gian chờ banner mới (s)
    /// </summary>
    public float TimeUpdateBanner { get; set; }
    public StoreReviewFeatureData StoreReviewFeature { get; set; }
    /// <summary>
    /// Các trang hướng dẫn trong help
    /// </summary>
    public List<long> HelpPages { get; set; }
    /// <summary>
    /// Điều khoản sử dụng
    /// </summary>
    public long PageTermsOfService { get; set; }
    /// <summary>
    /// Chính sách riêng tư
    /// </summary>
    public long PagePrivatePolicy { get; set; }
    /// <summary>
    /// Luật cấp vốn
    /// </summary>
    public long PageFundSettlementLaw { get; set; }
    /// <summary>
    /// Page Gacha hero
    /// </summary>
    public long PageGachaHero { get; set; }
    /// <summary>
    /// Page Gacha equip
    /// </summary>
    public long PageGachaEquip { get; set; }
    /// <summary>
    /// Page in HeroLevelUp
    /// </summary>
    public long PageHeroLevelUp { get; set; }

    /// <summary>
    /// Page in Hero Rank up
    /// </summary>
    public long PageHeroRankUp { get; set; }

    /// <summary>
    /// Page in Hero OverLimit
    /// </summary>
    public long PageHeroOverlimit { get; set; }

    /// <summary>
    /// Page in Hero Fusion
    /// </summary>
    public long PageHeroFusion { get; set; }

    public long PageSellHero { get; set; }

    #region cv
    public int StoryVoiceSize { get; set; }
    #endregion
}
