/*
 * Declares the program's shared value sets as top-level enums, plus four static classes of string
 * constants and one internal delegate, all in the global namespace. Nothing here runs, so the only
 * behaviour is the numbering. A member without an explicit value is one more than the member
 * before it, and the first member is 0, so inserting or reordering such members renumbers
 * everything after them, while explicitly numbered members keep their values. Several enums reuse
 * names with different numbers, so a conversion through int keeps the number, not the name. Each
 * enum's default is its 0 member, which is not always None.
 */
using System;

public enum Language {
	Japanese,
	English
}

/// <summary>
/// Enum comparison operators compare the underlying numbers, so Low &lt; Med &lt; High holds and
/// mode &gt;= ResolutionMode.Med matches Med and High.
/// </summary>
public enum ResolutionMode {
	Low,
	Med,
	High
}

/// <summary>
/// Explicit values 0 to 4 keep each state's number if lines move; UNKNOW, being 0, is what an unset
/// field reads as.
/// </summary>
public enum NetworkState : int {
    UNKNOW = 0,
    CONNECTING = 1,
    CONNECTED = 2,
    CLOSING = 3,
    CLOSED = 4,
}

public enum ReceiptStatus : int {
    New = 0,
    Fail = 1,
    Completed = 2
}

/// <summary>
/// Because VerifyDone is 0, an unassigned VerifyStatus reads as VerifyDone rather than
/// VerifyPending.
/// </summary>
public enum VerifyStatus : int {
    VerifyDone = 0,
    VerifyFail = 1,
    VerifyPending = 2
}

public enum UnityWebRequestType : int {
    AssetBundle = 0,
    AudioClip = 1,
    Texture = 2
}

public enum SortDirection : int
{
	Ascending,
	Descending
}

/// <summary>
/// Implicitly numbered from TypeDamagePopup 0 to TypeSoul 12; adding a member anywhere but the end
/// shifts every member after it.
/// </summary>
public enum ObjectPoolType : int {
    TypeDamagePopup,
    TypeTextPopup,
    TypeHero,
    TypeProjectileEffect,
    TypeBuffEffect,
    TypeMainEffect,
    TypeBGEffect,
    TypeCasterEffect,
    TypeAimEffect,
    TypeSpecialImpactEffect,
    TypeCutInEffect,
    TypeImpactEffect,
    TypeSoul
}

public enum PoolInflationType : int {
    INCREMENT = 0,
    DOUBLE = 1
}

public enum TextAlign : int {
    Left,
    Mid,
    Right
}

public enum StrengThenType : int {
    CharLevelUp,
    CharRankUp
}

/// <summary>
/// Order is Left, Right, Center (0, 1, 2), unlike TextAlign's Left, Mid, Right, so a cast by number
/// turns MasterAlign.Right (1) into TextAlign.Mid and Center (2) into Right.
/// </summary>
public enum MasterAlign : int {
    Left,
    Right,
    Center
}

#region IFSM

public enum TriggerName : int {
    IDLE,
    SHOW,
    HIDE,
    PLAY,
    STOP
}

#endregion

#region Battle
/// <summary>
/// Twelve implicit values: the BattleIs group is 0 to 7, then Train 8, Battle 9, Win 10 and Lose
/// 11, so Win (10) and BattleIsWin (5) are different values.
/// </summary>
public enum BattleState {
    BattleIsNone,
    Loading,
    BattleIsPrepare,
    BattleIsStart,
    BattleIsFinishWave,
    BattleIsWin,
    BattleIsLose,
    BattleIsDraw,
    Train,
    Battle,
    Win,
    Lose
}

#region PauseView

#endregion

#endregion

#region Battle Sprite

#endregion
#region Resource

public enum ResourceTypeEnum {
    IMAGE,
    MP3,
    MP4,
    ASSET_BUNDLE,
    STATIC_HTML,
    SKILL_EFFECT,
    STATE_EFFECT
}

/// <summary>
/// 48 implicit members, from UNDEFINED 0 to SYSTEM_IMAGE 47; SKILL_EFFECT is 3 here but 5 in
/// ResourceTypeEnum, so the two types do not convert through int.
/// </summary>
public enum ResourceSubTypeEnum {
    UNDEFINED,
    DEPENDENCY,
    SPINE_ANIMATION,
    SKILL_EFFECT,
    BUFF_EFFECT,
    IMPACT_EFFECT,
    COMMON_BUFF_EFFECT,
    COMMON_IMPACT_EFFECT,
    SKILL_PROJECTILE,
    ADVENTURE_BACKGROUND,
    ADVENTURE_MAP_DATA,
    BATTLE_BACKGROUND,
    BATTLE_PARALLAX_BACKGROUND,
    BATTLE_PARALLAX_MIDGROUND,
    BATTLE_PARALLAX_GROUND,
    BATTLE_PARALLAX_FRONTGROUND,
    CASTLE_THUMBNAIL_BACKGROUND,
    DUNGEON_BANNER,
    FORMATION,
    HERO_SKIN_ICON,
    HERO_ICON,
    HERO_IMAGE_ART,
    HERO_VOICE,
    ITEM_ICON,
    ITEM_IMAGE_ART,
    SKILL_ICON,
    RANK_ICON,
    BACKGROUND_SOUND,
    COMMON_EFFECT_SOUND,
    SKILL_EFFECT_SOUND,
    CAMERA_ANIMATION,
    UNIT,
    COMMON_EFFECT,
    SKILL,
    TEMPLATE_CONVERSATION,
    TEMPLATE_CUT_IN,
    BACKGROUND_SCREEN,
    CHARACTER_SCREEN,
    BACKGROUND_ENVIRONMENT,
    GACHA_BANNER,
    CUT_SCENE,
    SYSTEM_VOICE,
    EMOJI,
    EMOJI_THUMB,
    EMOJI_ASSET_BUNDLE,
    CASTLE_RUSH_BANNER,
    CHARACTER_STORY_VOICE,
    SYSTEM_IMAGE
}
/// <summary>
/// CastleTower is 0 here and so the default; QuestGuideType numbers the same names differently, for
/// example CastleTower 2 and Arena 3 there, against 0 and 2 here.
/// </summary>
public enum UnlockFeatureType {
    CastleTower,
    SPDungeon,
    Arena,
    Guild,
    CastleRush,
    Raid,
    RTMB,
    Other
}
#endregion
#region Screen Enum
public enum ScreenType : int {
    None,
    Gacha,
    Shop,
    Page
}

public enum PreloadScreenEnum {
    HeroBoxViewModel,
}
#endregion

#region Master
public enum MasterBattleType : int {
    BattleRaid = 0,
    BattleCampaign = 1,
    BattleArena = 2,
    BattleDungeon = 3,
    BattleArenaRealTime = 4,
    BattleCastleRush = 5,
    BattleCastleTower = 6,
    BattleArenaFriend = 7,
    BattleMulti = 8,
}

public enum MasterCRMEventType : int {
    ALL = 0,
    Reception = 1,
    Attracting = 2,
}

public enum MasterEventType {
    DealDamage = 0,
    CreateProjectile = 1,
    MainEffect = 2,
    SpecialImpactEffect = 3,
    AimTargetEffect = 4,
    CasterEffect = 5,
    BackgroundEffect = 6,
    Blink = 7,
    CutIn = 8,
    StartFollow = 9,
    EndFollow = 10,
    Appear = 11,
    MainSound = 12,
    SoundEffect = 13,
    PathTarget = 14,
    SeparateSpace = 15,
    Summon = 16,
    CheckMoveBack = 17,
    AlliesAttack = 18,
    BlinkToOwner = 19,
    AlliesCoop = 20
}

public enum MasterPackageType : int {
    Common = 0,
    Gacha = 1,
    Raid = 2,
    Fusion = 3
}

public enum MasterReconnectType : int {
    NONE = 0,
    AUTO_INTERVAL = 1,
    AUTO_LIMITED = 2
}

/// <summary>
/// Hero 0 and Equip 1 match RewardType, but Misc is 2 here and 3 there, where 2 is SummonTicket.
/// </summary>
public enum MasterShopItemType : int {
    Hero = 0,
    Equip = 1,
    Misc = 2,
}

/// <summary>
/// Def is 1 here, while RewardBattleRealtimeType has PanelDef at 3 and PanelAtk1 at 1, so slot and
/// panel numbers do not line up under a cast.
/// </summary>
public enum MasterSlotType {
    None = 0,
    Def = 1,
    Atk1 = 2,
    Atk2 = 3,
    Support = 4
}

#endregion

#region Item Enum

public enum StatusBarItemType : int {
    Back = 0,
    Title = 1,
    CommonStamina = 2,
    ArenaStamina = 3,
    Ruby = 4,
    Gold = 5,
    Topaz = 6,
    Honor = 7,
    CastleRushPoint = 8,
    DungeonCommonPoint = 9,
    Chat = 10,
    Settings = 11,
    UserInfo = 12,
    TimeManager = 13,
}

public enum StatusTime : int {
    Closing = 0,
    InProgress = 1,
    InPreparation = 2,
    Remaining = 3
}

#endregion

#region Other

public enum SkinDataType : int
{
    HERO_SKIN = 0,
    USER_SKIN = 1
}

public enum MessageTypeEnum : int {
    HTML = 0,
    TEXT_MESH_PRO = 1
}
#region Browser
/// <summary>
/// Shares None and Gacha with ScreenType, but Gacha is 2 here and 1 there, and ScreenType.Page (3)
/// casts to News.
/// </summary>
public enum PageType : int {
    None,
    Help,
    Gacha,
    News
}
#endregion

#region Skin
public enum SkinUnlockType : int {
    Rarity = 0,
    Currency = 1
}

public enum SkinType : int {
    Default,
    Lv1,
    Lv2,
    Lv3
}
#endregion
#region Type of Row in GuidComponent

public enum SearchRowType {
    Search,
    Request
}
#endregion
#region CheckIn
/// <summary>
/// Only Delegate has an explicit value; the rest count up from it, Member 1 through NotCheckIn 5,
/// so changing Delegate's number moves them all.
/// </summary>
public enum MemberViewType : int {
	Delegate = 0,
	Member,
	Request,
	Edit,
	CastleRush,
	NotCheckIn
}
#endregion
#region Quest Achievement
public enum QuestAchievementCategory {
    None,
    Adventure,
    Training,
    Equip,
    Social
}
#endregion.

#region Activity
#region Pass Bonus
public enum PassiveExecuteTimeType:int {
    None = 0,
    StartBattle = 1,
    CasterAttackDone = 2,
    Death = 3,
    Damaged = 4
}

public enum PassBonusNumber : int {
    Zero,
    One,
    Two
}

/// <summary>
/// Tab names run one ahead of their numbers (One is 0, Three is 2), so PassBonusTab.Two (1) cast to
/// PassBonusNumber gives One.
/// </summary>
public enum PassBonusTab : int {
    One = 0,
    Two = 1,
    Three = 2,
}
#endregion
#region Skill

public enum SkillActionEnum : int {
    Action = 0,
    StateEffect = 1
}

/// <summary>
/// Explicit 0 to 9; the Immune values (3, 4 and 6 to 9) are not contiguous because ChangeSkill sits
/// at 5.
/// </summary>
public enum SkillStateType : int {
    ChangeParameter = 0,
    BadStatus = 1,
    BuffStatus = 2,
    ImmuneBadStatus = 3,
    ImmuneDamage = 4,
    ChangeSkill = 5,
    ImmuneReflectDamage = 6,
    ImmuneDebuffChangeParameter = 7,
    ImmuneAllDamage = 8,
    ImmuneNumberDamage = 9
}

public enum ObjectiveParameter : int {
    None = 0,
    Target = 1,
    Caster = 2
}

#region State Effect Defines Enum
/// <summary>
/// PhysicAtk 1 and MagicAtk 2 here are the reverse of StatType, and Def is 4 here but 5 there, so a
/// cast by number between the two gives a different stat.
/// </summary>
public enum StateEffectParameterType : int {
    None = 0,
    PhysicAtk = 1,
    MagicAtk = 2,
    Atk = 3,
    Def = 4,
    Spd = 5,
    CriticalRate = 6,
    CounterRate = 7,
    LethalRate = 8,
    BlockRate = 9,
    SpeedAttackRate = 10,
    MaxHP = 11,
    CurrentHP = 12
}
#endregion
#region Skill Action Defines Enum
/// <summary>
/// From Reborn onward, SkillDamageType repeats these names three higher (Reborn 3 here and 6 there,
/// ChangeFormation 9 and 12), and Heal is 2 here but 3 there.
/// </summary>
public enum SkillActionDefine : int {
    None = 0,
    Attack = 1,
    Heal = 2,
    Reborn = 3,
    Summon = 4,
    Remove = 5,
    ChangeStateEffectDuration = 6,
    ModifyCooldownTime = 7,
    SummonIllusion = 8,
    ChangeFormation = 9
}
#endregion
#region Attribute Type Enum

public enum SkillCompareType : int {
    Greater = 0, // >
    GreaterOrEqual = 1, // >=
    Equal = 2, // ==
    Smaller = 3, // <
    SmallerOrEqual = 4, // <=
    Largest = 5, //nhieu nhat
    Smallest = 6 //Ted nhat
}

/// <summary>
/// Same members and numbers as SkillCompareType, so a cast through int between the two keeps the
/// name.
/// </summary>
public enum SkillConstraintType : int {
    Greater = 0, // >
    GreaterOrEqual = 1, // >=
    Equal = 2, // ==
    Smaller = 3, // <
    SmallerOrEqual = 4, // <=
    Largest = 5, //nhieu nhat
    Smallest = 6 //Ted nhat
}

public enum SkillDamageType : int {
    None = 0,
    PAtk = 1,
    MAtk = 2,
    Heal = 3,
    Holy = 4,
    Buff = 5,
    Reborn = 6,
    Summon = 7,
    Remove = 8,
    ChangeStateEffectDuration = 9,
    ModifyCooldownTime = 10,
    SummonIllusion = 11,
    ChangeFormation = 12
}

public enum SkillTargetType : int {
    Random = 0,
    Weakest = 1,
    Self = 2,
    Strongest = 3,
    Nearest = 4
}

public enum SkillConditionType : int {
    HeroParameter = 0,
    HeroType = 1,
    Formation = 2
}

public enum SkillRebornType : int {
    None = 0,
    RebornNormal = 1,
    RebornChangeHero = 2
}

public enum SkillRebornOption : int {
    RebornWithHP = 0,
    RebornWithTurnDuration = 1,
    RebornAndImortal = 2
}

/// <summary>
/// PAtk 0 and MAtk 1 are one lower than SkillDamageType's PAtk 1 and MAtk 2; adding 1 gives the
/// member of the same name there.
/// </summary>
public enum SkillPlusAttrType : int {
    PAtk = 0,
    MAtk = 1
}

public enum SkillMoveType : int {
    None = 0,
    MoveToTarget = 1,
    MoveToCenter = 2,
    BlinkToTarget = 3,
    BlinkToCenter = 4
}

public enum SkillPivotType : int {
    Self = 0,
    Target = 1,
    Center = 2
}

public enum SkillActionType {
    Inscrease,
    Descrease
}

public enum SkillActiveType {
    Active,
    Passive
}

public enum SkillActionOrder {
    First,
    Second
}

public enum SkillComponentSelection {
    Main,
    Sub
}

/// <summary>
/// From One to Four the number is the count plus one, because None 0 and All 1 come first: Three is
/// 4, so the int value is not itself the count.
/// </summary>
public enum SkillNumberTarget {
    None = 0,
    All = 1,
    One = 2,
    Two = 3,
    Three = 4,
    Four = 5,
}

public enum SkillType : int {
    Atk1 = 0,
    Atk2 = 1,
    Skill1 = 2,
    Skill2 = 3,
    Skill3 = 4,
    Skill4 = 5,
    Skill5 = 6,
    Passive1 = 7,
}

public enum SkillTrackType : int {
    Projectile,
    Normal
}

#endregion
#endregion
#endregion
#endregion
#region Quest
public enum QuestRankup {
    None,
    Character,
    Equip
}

public enum QuestOtherType {
    None,
    ClearAllMission,
    ClearAllQuestNewbie,
    JoinGuild,
    UserReachLevel,
    GoToMissionYWithModeX,
    StrengthenNBattleFormation
}

public enum QuestKillType {
    None,
    NormalMonster,
    BossMonster
}

public enum QuestGuideType {
    None,
    Adventure,
    CastleTower,
    Arena,
    Dungeon,
    CastleRush,
    Raid,
    Formation,
    Guild,
    GachaShop,
    LevelUpHero,
    LevelUpEquip,
    RankUpHero,
    RankUpEquip,
    GachaHero,
    GachaEquip
}

public enum QuestGachaType {
    None,
    Character,
    Equip
}

public enum QuestDoSomethingType {
    None,
    PlayMission,
    Gacha,
    Strengthen,
    Clear,
    Kill,
    SummonFriend,
    Rankup,
    ChangeBattleFormation,
    SendHonorToFriend,
    OverLimit,
    ExpandEquip,
    Fusion,
    CharacterReachXLevel
}

public enum QuestSPMissionType {
    None,
    Daily,
    Weekly,
    Monthly,
    Event
}

public enum QuestSummonAt {
    None,
    Adventure
}

public enum QuestStrengthenType {
    None,
    Character,
    Equip
}

public enum QuestConditionType {
    None,
    Collect,
    DoSomething,
    Other
}

public enum QuestConditionTypeCollectObject {
    None,
    Gold,
    Item,
    Character,
    Topaz,
    Ruby,
    Honor
}

/// <summary>
/// Implicit numbering makes each name equal its value (One 1 to Six 6), as in RarityType, whose 0
/// is Zero where this one has None.
/// </summary>
public enum QuestConditionTypeCollectRarity {
    None,
    One,
    Two,
    Three,
    Four,
    Five,
    Six
}

public enum QuestPlayMissionType {
    None,
    Dungeon,
    GuildBattle,
    Adventure,
    Arena,
    CastleRush,
    WeeklyQuest,
    Raid
}

/// <summary>
/// Monday to Saturday are 1 to 6, as in System.DayOfWeek, but Sunday is 7 here and 0 there, so
/// casting DayOfWeek.Sunday to QuestDay gives None.
/// </summary>
public enum QuestDay {
    None,
    Monday,
    Tuesday,
    Wednesday,
    Thursday,
    Friday,
    Saturday,
    Sunday
}

public enum QuestBattleType {
    None,
    Adventure,
    CastleTower
}

public enum QuestMode {
    None,
    Easy,
    Normal,
    Hard
}

/// <summary>
/// CastleTower takes 2, so DailyQuest, WeeklyQuest and MonthlyQuest are 1, 3 and 4, while
/// QuestSPMissionType has Daily 1, Weekly 2 and Monthly 3.
/// </summary>
public enum QuestClearType {
    None,
    DailyQuest,
    CastleTower,
    WeeklyQuest,
    MonthlyQuest,
    EventQuest
}

/// <summary>
/// None is declared last (3), so an unset QuestStatus reads as ClearReceivedReward, not None.
/// </summary>
public enum QuestStatus {
    ClearReceivedReward,
    ClearNotReceivedReward,
    Processing,
    None
}

/// <summary>
/// Same names and numbers as QuestMode (None 0 to Hard 3), so the two convert by cast without
/// changing name.
/// </summary>
public enum QuestRequireMode {
    None,
    Easy,
    Normal,
    Hard
}

public enum QuestRequireStar {
    None,
    One,
    Two,
    Three
}

public enum QuestType {
    None,
    Newbie,
    SPMission,
    Achievement
}

/// <summary>
/// SPMission is 0 and Achievement is 1 here, but they are 2 and 3 in QuestType, which puts None and
/// Newbie first.
/// </summary>
public enum QuestWindowType {
    SPMission,
    Achievement
}

public enum MissionStatus : int {
    Clear = 0,
    NonClear = 1
}

public enum MapMoveType : int {
    Next = 0,
    Previouse = 1
}
#endregion
#region Battle
public enum BattleEventType {
    Ended,
    ReachMaximumTurn,
    EnterReviewMode
}

/// <summary>
/// Normal is 0 here but 1 in SkillTrackType, where 0 is Projectile.
/// </summary>
public enum ProjectileType : int {
    Normal = 0,
    Piercing = 1,
    Jump = 2
}

public enum TextPopupType : int {
    Damage = 0,
    Heal = 1,
    AttackCounter = 2,
    AttackDouble = 3,
    Reborn = 4,
    OtherText = 5
}
#endregion
#region Formation

/// <summary>
/// Full is 0, so an unset SlotStatus reads as Full.
/// </summary>
public enum SlotStatus : int {
    Full = 0,
    Free = 1
}
#endregion

#region Fusion
public enum MaterialSizeType : int {
    None = 0,
    Small = 1,
    Normal = 2,
    Big = 3
}
#endregion
#region HeroBox
public enum RarityType : int {
    Zero = 0,
    One = 1,
    Two = 2,
    Three = 3,
    Four = 4,
    Five = 5,
    Six = 6
}

#endregion
#region Token

public enum TicketType : int {
    None = 0,
    Stamina = 1,
    DungeonOpen = 2,
    DungeonX2 = 3,
}
#endregion

#region MailBox
/// <summary>
/// Currency numbers differ from RewardType (Gold is 2 here and 4 there, Honor 0 here and 6 there),
/// so mail item and reward values do not convert by cast.
/// </summary>
public enum MailItemType : int {
    Honor = 0,
    Topaz = 1,
    Gold = 2,
    Ruby = 3,
    Other = 4,
    Summon = 5
}

public enum MailSenderType : int {
    None = 0,
    UserFriend = 1,
    SummonFriend = 2,
    Shop = 3,
    Arena = 4,
    ArenaGradeUp = 5,
    ArenaReward = 6,
    PassBonus = 7,
    Quest = 8,
    CastleRushPoint = 9,
    CastleRushReward = 10,
    CastleRushExchange7Ks = 11,
    RaidReward = 12,
    RaidExchange = 13,
    LoginReward = 14,
    BattleRealtimeReward = 15,
    BattleFirstClearReward = 16,
    BattleTowerReward = 17,
    BattleDungeonReward = 18,
    GuildCheckInReward = 19,
    Documentary = 20,
    AdminSendGift = 21,
    RateAppReward = 22,
    GuerrillaShop = 23
}
#endregion
#region Story

public enum UnLockStoryType : int {
    MISSION = 0,
    CHARACTER = 1
}

public enum StoryInWaveType {
    Opening,
    Start,
    Appeared,
    EnemyAppeared,
    Cleared,
    AfterCleared,
    Cheer,
    Ending
}

public enum StoryScreenType {
    Chapter,
    Mission,
    Wave,
    Title,
    DungeonWave,
    DungeonTop
}

public enum StorySceneType {
    Battle,
    Map1Char,
    Map2Char
}

public enum StoryActionType : int {
    None = 0,
    Jump = 1
}
#endregion
#region Guild

#endregion.
#region Shop

public enum OtherShopType : int {
    RecoverStamina = 0,
    ChangeName = 1,
    IncreaseEquipBox = 2,
    IncreaseHeroBox = 3,
    ChangeGuildName = 4,
    IncreaseHeroMaterialBox = 5
}

public enum RewardType : int {
    Hero = 0,
    Equip = 1,
    SummonTicket = 2,
    Misc = 3,
    Gold = 4,
    Ruby = 5,
    Honor = 6,
    Topaz = 7,
    Stamina = 8,
    Material = 9,
    CastleRushPoint = 10,
    RewardPackage = 11,
    Ticket = 12,
    AdditionalAvatar = 13,
    BoughtRuby = 14
}

#region New Shop Resource

/// <summary>
/// RUBY_TOPAZ is one value (2) for two currencies, while ShopTabType keeps Ruby (0) and Topaz (3)
/// apart.
/// </summary>
public enum ShopCurrency : int
{
    NONE = 0,
    MONEY = 1,
    RUBY_TOPAZ = 2,
    GOLD = 3,
    HONOR = 4,
    CR_POINT = 5
}

public enum ShopTabType : int
{
    Ruby = 0,
    Gold = 1,
    Package = 2,
    Topaz = 3,
    CastleRushPoint = 4,
    ItemTicket = 5,
    Other = 6,
    Special = 7,
}
#endregion
#endregion

#region Common View
public enum PeriodType : int {
    HOUR,
    DAY,
    WEEK
}

/// <summary>
/// Atk1 to Skill5 follow SkillType's order five places higher (SkillType.Skill3 is 4,
/// AnimationType.Skill3 is 9); SkillType.Passive1 (7) plus 5 lands on Death (12).
/// </summary>
public enum AnimationType : int {
    None,
    Combine, 
    Seperate,
    EquipMove,
    Raid,
    Atk1,
    Atk2,
    Skill1,
    Skill2,
    Skill3,
    Skill4,
    Skill5,
    Death
}

public enum RemoveType : int {
    BadStatus,
    Buff,
    Debuff
}

public enum MenuTabType : int {
    None = 0,
    BaseTab = 1,
    MaterialTab = 2
}

public enum SpriteButtonAnimationType : int {
    None = 0,
    TintColor = 1,
    Scale = 2
}
#endregion

#region Enemy Information
/// <summary>
/// Values are consecutive from None 0 to ImmuneAll 12, so they cannot be combined with bitwise OR
/// as flags; ImmuneAll is a separate value.
/// </summary>
public enum ImmuneBadStatus : int {
	None,
	ImmuneDarkness,
	ImmuneFear,
	ImmuneSleep,
	ImmuneFrozen,
	ImmuneTiedup,
	ImmuneConfuse,
	ImmuneStun,
	ImmuneBleeding,
	ImmuneBurn,
	ImmuneCurse,
	ImmunePoison,
	ImmuneAll
}

public enum ImmuneDamage : int {
    None,
    PhysicAtk,
	MagicAtk,
    AllAtk,
    HPAttack,
}
#endregion
#region Enum Battle Target
public enum TargetSelectionType:int
{
	None = 0, 
	All = 1, 
	Enemy = 2,
	Ally = 3,	
	Self = 4,
	MasterTarget = 5,	
	Panel = 6,
	HeroInPanel = 7
}
#endregion
#region StatusType
/// <summary>
/// Explicit 0 to 18, with Atk last at 18 and not next to the attack stats, so a range test such as
/// value &lt;= SpeedAttackRate (11) leaves out Damage through Atk.
/// </summary>
public enum StatType : int
{
	None = 0,
	MagicAtk = 1,
	PhysicAtk = 2,
	MaxHP = 3,
	CurrentHP = 4,
	Def = 5, 
	Speed = 6,
	CriticalRate = 7, 
	CounterRate = 8,
	LethalRate = 9, 
	BlockRate = 10,
	SpeedAttackRate = 11,
	Damage = 12, 
	CriticalDamage = 13,
	CounterDamage = 14, 
	LethalDamage = 15,
	Cooldown = 16,
	Duration = 17, 
	Atk = 18
}

public enum StatValueType:int
{
	Unit = 0,
	Percent = 1
}
#endregion

#region Unity Obsolete
public enum OptimizeUIType
{
	None = 0,
	OffBuff = 1,
	OffEffect = 2
}
#endregion
#region Timeline
public enum MixRefType {
	None = 0, // default = 0
	Speed = 1,
	Echo = 2,
	Bass = 3,
	Treff = 4
}
#endregion
#region Tutorial 
/// <summary>
/// Explicit and ascending, so comparison operators order the checkpoints: Battle1 (1) &lt;
/// InputNickname (2) &lt; Battle2 (3).
/// </summary>
public enum TutorialCheckPoint : int {
    Started = 0,
    Battle1 = 1,
    InputNickname = 2,
    Battle2 = 3,
    Finished = 4,
}

/// <summary>
/// Each constant's text equals its own name. Because these are const fields, the strings are
/// compiled into the code that uses them, so a changed value reaches other assemblies only when
/// they are rebuilt.
/// </summary>
public static class TutorialEventType {
	public const string LoadHome = "LoadHome";
	public const string ShowGuildScreen = "ShowGuildScreen";
	public const string NotEnoughHeroConfirm = "NotEnoughHeroConfirm";
	public const string ShowCastleRushTopPopup = "ShowCastleRushTopPopup";
	public const string PrepareFirstTime = "PrepareFirstTime";
	public const string EndBattle = "EndBattle";
	public const string ArenaSessionNotFound = "ArenaSessionNotFound";
	public const string OnNetworkError = "OnNetworkError";
    public const string OnClickTutorialLayer = "OnClickTutorialLayer";
	public const string OnInitOverlimit = "OnInitOverlimit";
	public const string OnSelectGachaPack = "OnSelectGachaPack";
	public const string OnClickHeroIcon = "OnClickHeroIcon";
	public const string OnClickMission = "OnClickMission";
	public const string OnSelectSummonFriend = "OnSelectSummonFriend";
	public const string OnSelectDungeon = "OnSelectDungeon";
	public const string OnClickSkinIcon = "OnClickSkinIcon";
	public const string OnHideMissionGuide = "OnHideMissionGuide";
	public const string OnClickHeroDeckSlot = "OnClickHeroDeckSlot";
	public const string OnTapOpenBox = "OnTapOpenBox";
	public const string OpenPopUpHelpUserStrengthen = "OpenPopUpHelpUserStrengthen";
	public const string OnClickAutoFormation = "OnClickAutoFormation";
	public const string OnShowTowerDetail = "OnShowTowerDetail";
	public const string NotInGuildCastleRush = "NotInGuildCastleRush";
	public const string RaidTimeout = "RaidTimeout";
	public const string ShowGuerrillaScreen = "ShowGuerrillaScreen";
	public const string ClickSkinTab = "ClickSkinTab";
}

// Trigger chay tutorial
public enum TutorialTrigger : int {
    /// <summary>
    /// Numbering runs straight through the blank lines and comments: ShowBattleCampaign is 21,
    /// ShowHelpStrengthen 22, ShowNewHeroSuccess 38 and PlayGachaSuccess 46, so an insertion in one
    /// group renumbers every later group.
    /// </summary>
    None,
    ShowGachaScreen,
    ShowAdventureMenu,
    ShowAdventureMap,
    ShowCastleTowerScreen,
    ShowHeroMenuScreen,
    ShowGachaConfirm,
    ShowGachaResult,
    GachaMoveDoor,
    ShowHomePage, // Home Page
    ShowEditDeckScreen,
    ShowMissionStartPopup,
    ShowBattlePreparePopup,
    ShowBattleReward,
    ShowCastleTowerDetail,
    ShowDungeonScreen,
    ShowArenaScreen,
    ShowMenuBattle,
    ShowCastleRushScreen,
    ShowRaidScreen,
    ShowRaidInfo,
    ShowBattleCampaign,

    ShowHelpStrengthen,
    ShowMessageBox,
    ShowWinBoxComplete,
    ShowStrengthenResult,
    ShowStrengthenScreen,
    ShowStrengthenConfirm,
    OnCloseNewHeroScreen,
    ShowOverlimitResult,
    ShowSellHeroScreen,
    ShowSellHeroConfirm,
    ShowRankUpScreen,
    ShowRankUpConfirm,
    ShowOverlimitScreen,
    ShowOverlimitConfirm,
    ShowSkinBoxScreen,
    ShowSkinRoomScreen,
    ShowNewHeroSuccess,

    // other trigger
    OnLoadBattlePrepareDone,
    OnShowLoseView,
    OnFinishStrengthen,
    SellHeroSuccess,
    OverlimitSuccess,
    OnEditDeckSuccess,
    PlayGachaSuccess
}

public enum TutorialDefine {
    None,

    /// <summary>
    /// The blank line after None skips no number: FirstTutorial is 1 and Guerrilla is 15.
    /// </summary>
    FirstTutorial,
    Gacha,
    EditDeck,
    Adventure,
    CastleTower,
    Dungeon,
    Arena,
    Raid,
    Guild,
    CastleRush,
    Strengthen,
    Overlimit,
    SellHero,
    RankUp,
    Guerrilla
}

#endregion
#region Campaign
public enum StatusCampaignItem : int {
    BlackListed = 0,
    Processing = 1,
    Received = 2
}

/// <summary>
/// Shares New and Completed with ReceiptStatus, but Completed is 1 here and 2 there, so a cast
/// turns Completed into Fail one way and into Received the other.
/// </summary>
public enum RewardStatusType :int
{
    New = 0,
    Completed = 1,
    Received = 2,
}

public enum RaidStageStatus : int {
    CONFIRM = 0,
    SHARED = 1,
    NOT_SHARED = 2,
    FINISHED = 3
}

public enum RewardBattleRealtimeType : int {
    AllPanel = 0,
    PanelAtk1 = 1,
    PanelAtk2 = 2,
    PanelDef = 3,
    PanelSupport = 4
}

#region RAID
/// <summary>
/// Numbers do not follow the names: Type2 is 4 and Type3 is 5, placed after DamageReward3 (3).
/// </summary>
public enum RaidRewardType : int {
    None = 0,
    DamageReward1 = 1,
    DamageReward2 = 2,
    DamageReward3 = 3,
    Type2 = 4,
    Type3 = 5
}
#endregion
#endregion

#region ActionBarItem Manager
public enum NotificationType : int {
    NONE = 0,
    FULL_STAMINA_ADVENTURE = 1,
    FULL_STAMINA_ARENA = 2,
    OPEN_DUNGEON_STRENGTHEN = 3,
    OTHER = 4,
}
#endregion
#region System
public enum LayerType : int {
    None,
    Screen,
    Popup,
    System
}
#endregion.
#region User CRM

public enum UserCRMEventStatus : int {
    NEW,
    ERROR,
    JOINED,
    DONE
}
#endregion

#region HumanChest
/// <summary>
/// Only Loading 0 and Home 1 match MainScreenEnum; Battle is 3 here and 2 there, where 2 here is
/// Screen. None is last (5), so the default is Loading.
/// </summary>
public enum LocationType : int {
	Loading,
    Home,
    Screen,
    Battle,
    Oak,
    None
}

public enum MainScreenEnum {
	Loading,
	Home,
	Battle
}

public enum LoadingBattleType : int {
	CharIntro,
	Tips
}

public static class LoadingScreenEventDefine {
	public const string InitUFrameSuccess = "InitUFrameSuccess";
	public const string LoadingSuccess = "LoadingSuccess";
	public const string FinishBattleTutorial1 = "FinishBattleTutorial1";
	public const string FinishBattleTutorial2 = "FinishBattleTutorial2";
	public const string PauseLoading = "PauseLoading";
}
#endregion
#region Social
public enum SummonFriendType : int {
	TheTenLeader = 0,
	Recommend = 1,
	Friend = 2
}

public static class SocialEventDefine {
	public const string UpdateHonorButton = "UpdateHonorButton";
    public const string OpenSearchTab = "OpenSearchTab";
    public const string GotoFriendHome = "GotoFriendHome";
    public const string OnSwitchFriendStatus = "OnSwitchFriendStatus";
    public const string AddFriendSuccess = "AddFriendSuccess";
}
#endregion
#region Store
#endregion
#region LocalPush

public enum PreviousSceneForReviewWhenGoBattle {
	SceneHome,
	SceneHeroList,
	SceneHeroCollection
}
#endregion
#region Review
public enum ReviewFeatureStatus
{
	None, 
	Start, 
	Waiting,
	Done
}
#endregion
#region GatchaAnim
public static class GatchaAnimEventDefine
{
	public const string StartOpenBox = "StartOpenBox";
	public const string OpenBoxDone = "OpenBoxDone";
	public const string IconAppearDone = "IconAppearDone";
}
#endregion
#region User
public enum ReduceDamageIncomingType
{
	All,
	Single,
	AOE
}

/// <summary>
/// Takes two UserModel values and returns a bool, so, unlike System.Comparison&lt;T&gt;, which
/// returns a signed int, it gives no ordering by itself; being internal, it is visible only inside
/// its own assembly.
/// </summary>
internal delegate bool UserLongModelComparer(UserModel m1, UserModel m2);
#endregion

/// <summary>
/// No member is 0, so default(MatchState) is an unnamed value; HasSymbolAndMatch (3) equals
/// HasSymbol | HasMatch (1 | 2), although the type has no Flags attribute.
/// </summary>
internal enum MatchState : int {
    HasSymbol = 1,
    HasMatch = 2,
    HasSymbolAndMatch = 3
}
