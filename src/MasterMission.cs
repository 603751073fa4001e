/*
 * Holds one mission's master data: its stamina cost and experience, first-clear, badge and gold
 * rewards, four drop rates and four drop lists, enemy waves, background layer ids, map position,
 * and conversation, environment and music ids. It has no behaviour of its own; other code only
 * reads these values. Most properties have private setters, so code outside this class cannot
 * assign them.
 */
using System.Collections.Generic;

public class MasterMission : MasterModel
{
    public string Name { get; private set; }
    public DifficultyType Difficulty { get; private set; }
    public string Description { get; private set; }
    public string MissionNo { get; private set; }
    public int RequireStamina { get; private set; }
    public int Exp { get; private set; }
    public long RequireMission { get; private set; }
    public AdventureMapMissionBossType MissionType { get; private set; }
    public bool IsEquip { get; private set; }
    public MasterSkinAvatar Avatar { get; private set; }
    public long FirstClearReward { get; private set; }
    public long BadgeReward { get; private set; }
    public float DropRewardsRate { get; private set; }
    public float DropRewardsRate2 { get; private set; }
    
    public float DropRewardsRate3 { get; private set; }
    public float DropRewardsRate4 { get; private set; }
    public MasterReward Gold { get; private set; }
    public List<MasterReward> DropRewards { get; private set; }
    public List<MasterReward> DropRewards2 { get; private set; }
    
    public List<MasterReward> DropRewards3 { get; private set; }
    public List<MasterReward> DropRewards4 { get; private set; }
    public List<WaveItem> Waves { get; private set; }
    public List<long> Backgrounds { get; private set; }
    public List<long> ParallaxBackgrounds { get; private set; }
    /// <summary>
    /// Unlike Backgrounds and ParallaxBackgrounds, the four layer lists and the conversation,
    /// environment and music ids below have public setters, so any holder of the record can replace
    /// them.
    /// </summary>
    public List<long> ListBackground { get; set; }
    public List<long> ListMidground { get; set; }
    public List<long> ListGround { get; set; }
    public List<long> ListFrontground { get; set; }
    public MasterPoint Position { get; private set; }
    public long OpeningConversation { get; set; }
    public long ClosingConversation { get; set; }
    public long Environment { get; set; }
    public long BackgroundMusic { get; set; }
    
}
