/*
 * Holds the game's shared tuning numbers, text templates, asset and sound names, battle log
 * formats and status codes as fields on one class, so other code reads them by name instead of
 * repeating literals. Most members are const or static readonly, but a few are plain public static
 * fields and arrays that any code can reassign or edit at run time. Three static methods turn enum
 * values into text. SenderToLabel and DifficultName return one label, and GetNotEnoughMoney
 * returns a localized title and message pair for a currency. None of the methods read the class's
 * fields, so they can be called in any order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Const members are copied into each compiled caller, so callers in other assemblies must be
/// rebuilt when one changes. Static readonly members are read at run time, and plain static fields
/// can be reassigned by any code while the game runs.
/// </summary>
public class GameDefine
{
    /// <summary>
    /// Both ids are const longs, so they can be used wherever a compile-time constant is required,
    /// such as a case label.
    /// </summary>
    public const long TermsOfUsePageId = 1;
    public const long PrivacyPolicyPageId = 2;
    
    public const string ExternalTextMeshPro = "ExternalTMP";
    
    /// <summary>
    /// Holds the tick count of DateTime.MaxValue, the largest a DateTime can represent, and it is
    /// computed once when the class is first used. It is neither const nor readonly, so any code
    /// can overwrite it.
    /// </summary>
    public static long MAX_TICK = System.DateTime.MaxValue.Ticks;
    
    /// <summary>
    /// Layer names are plain strings, so a typo or a renamed layer is not caught at compile time.
    /// </summary>
    public static readonly string SORTING_LAYER_POPUP = "SkeletonOverPopup";
    public static readonly string SORTING_LAYER_SCREEN = "UI";
    
    public static readonly int ORDER_OF_SKELETON = 5;

    public static readonly float TRANSITION_DURATION = 0.2f;

    /// <summary>
    /// MAX_LEVEL_OVERLIMIT sits ten above MAX_LEVEL_NORMAL (40 against 30), and both sit above
    /// MIN_LEVEL 1.
    /// </summary>
    public static readonly int MAX_HERO_RARITY = 6;
    public static readonly int MIN_LEVEL = 1;
    public static readonly int MAX_LEVEL_NORMAL = 30;
    public static readonly int MAX_LEVEL_OVERLIMIT = 40;
    /// <summary>
    /// Equipment level spans MIN_EQUIP_LEVEL 0 to MAX_EQUIP_LEVEL 5, and equipment exp spans
    /// MIN_EQUIP_EXP 0 to MAX_EQUIP_EXP 500.
    /// </summary>
    public static readonly int MIN_EQUIP_LEVEL = 0;
    /// <summary>
    /// The error code UserStrengthenService gives when the gold falls short.
    /// </summary>
    public static readonly int ERROR_CODE_NOT_ENOUGH_GOLD = 101;
    public static readonly int MAX_EQUIP_LEVEL = 5;
    public static readonly int MIN_EQUIP_EXP = 0;
    public static readonly int MAX_EQUIP_EXP = 500;
    public static readonly int MAX_HERO_SELECTED = 15;
    public static readonly string DEFAULT_SKIN_NAME = "lv1";
    /// <summary>
    /// With 7 decks and MAX_HERO_IN_DECK 5, filling every deck takes at most 35 hero slots.
    /// </summary>
    public static readonly int MAX_NUMBER_DECK = 7;
    /// <summary>
    /// MAX_NUMBER_STRENGTHEN and EquipLevelUpMaxMaterial both equal 5 but are separate fields, so
    /// changing one leaves the other as is.
    /// </summary>
    public static readonly int MAX_NUMBER_STRENGTHEN = 5;
    public static readonly int MAX_HERO_IN_DECK = 5;
    /// <summary>
    /// Composite format with one slot: passing 3 yields "+3".
    /// </summary>
    public static readonly string OVERLIMIT_TIME_FORMAT = "+{0}";
    /// <summary>
    /// The three equip counts rise in order: 3 open, 4 for update, 6 in total.
    /// </summary>
    public static readonly int MAX_EQUIP_OPEN_IN_HERO = 3;
    public static readonly int MAX_EQUIP_IN_HERO = 6;
    public static readonly int MAX_EQUIP_IN_HERO_UPDATE = 4;
    /// <summary>
    /// ARENA_POINT_STANDARD 17 lies inside the span from ARENA_POINT_MIN 15 to ARENA_POINT_MAX 20.
    /// </summary>
    public static readonly int ARENA_POINT_MAX = 20;
    public static readonly int ARENA_POINT_MIN = 15;
    public static readonly int ARENA_POINT_STANDARD = 17;
    /// <summary>
    /// With a maximum of 5 and a cost of 1 per spend, a full arena stamina bar covers five spends
    /// before it is empty.
    /// </summary>
    public static readonly int ARENA_MAX_STAMINA = 5;
    public static readonly int ARENA_CONSUME_STAMINA = 1;
    public static readonly int ARENA_HONOR_POINT = 5;
    /// <summary>
    /// Four pages of 50 items give 200 rows when every page is full.
    /// </summary>
    public static readonly int ARENA_LEADERBOARD_PAGE = 4;
    public static readonly int ARENA_ITEM_ON_PAGE = 50;
    public static readonly int ARENA_NEWBIE_MATCH = 10;
    public const string ARENA_LAST_SESSION_ID = "ArenaLastSessionId";
    public const string ARENA_LAST_GRADE_INDEX = "ArenaLastGradeIndex";
    /// <summary>
    /// A const int of 2 beside the readonly arena values. Being const, it can also serve as a case
    /// label.
    /// </summary>
    public const int HONOR_POINT_RANDOM_RANGE = 2;
    public static readonly int DEFAULT_STAMINA = 100;
    /// <summary>
    /// 7,776,000,000 equals 90 × 86,400,000 (the milliseconds in one day), so the value is in
    /// milliseconds. It needs a long because it exceeds the int limit of 2,147,483,647.
    /// </summary>
    public static readonly long DefaultMailSaveTime = 7776000000; // 90 days

    /// <summary>
    /// Takes five arguments. The {1:00} to {4:00} slots pad to two digits, so 7 prints as 07 and 0
    /// as 00, while {0} prints as given. Like the CRM_STATUS texts below, this is a plain static
    /// field that any code can replace.
    /// </summary>
    public static string CrmEndTimeFormat = "【開催期間】{0}年{1:00}月{2:00}日{3:00}:{4:00}まで";
    /// <summary>
    /// {0} appears twice, so string.Format puts the single argument in both places. The \n breaks
    /// and leading full-width spaces shape the layout.
    /// </summary>
    public static string CRM_STATUS_SENT = "【{0}】をダウンロードして、\n【{0}】側でも参加処理を行ってください。\n　　　　　　　　　※反映に時間がかかる場合があります。";
    public static string CRM_STATUS_NEW = "参加登録申請中\n※反映に時間がかかる場合があります。";
    public static string CRM_STATUS_DONE = "【{0}】との参加連携が完了しました。";
    /// <summary>
    /// Takes one argument at {0}. CRM_STATUS_IS_FULL_19 is a notice with no placeholder, so it
    /// needs no argument.
    /// </summary>
    public static string CRM_STATUS_IS_FULL = "当キャンペーンは参加者{0}名に到達致しましたので、\n新規のユーザー様の参加を締め切らせて頂きました。\n既に参加済のユーザー様は期間内は報酬の受取ができます。";
    public static string CRM_STATUS_IS_END = "開催期間が終了しました。";
    public static string CRM_STATUS_IS_FULL_19 = "当キャンペーンは\n参加者上限に到達したため、\n締め切らせていただきました。";
    public static string CRM_JOINT = "参加申請が完了しました。";
    /// <summary>
    /// Kept as const ints, so they can appear as case labels when a numeric code is switched on.
    /// </summary>
    public const int CRM_EVENT_EXPIRED = 10009;
    public const int CRM_EVENT_FULL_MEMBER = 10008;

    /// <summary>
    /// DefaultDeckSlot is a plain static int equal to MAX_HERO_IN_DECK (5). The two are separate
    /// fields, and any code can reassign this one.
    /// </summary>
    public static int DefaultDeckSlot = 5;
    public static readonly float MaxTimeToCheer = 4;

    /// <summary>
    /// Only z differs between the two camera positions: -10 by default and -20 for realtime.
    /// </summary>
    public static readonly Vector3 CameraPositionDefault = new Vector3(0f, 0f, -10f);
    public static readonly Vector3 CameraPositionDefaultRealtime = new Vector3(0f, 0f, -20f);

    public static readonly float TimeToMoveToOwnerToCoop = 1f;
    public static readonly float TimeToWaitRebornDone = 2f;
    public static readonly float TimeToWaitToStartSkillPassiveStartBattle = 1f;

    public static readonly string IS_AUTO_IN_BATTLE = "IsAutoInBattle";
    public static readonly string BOOST_SPEED = "BoostSpeed";
    public static readonly string IS_SHOW_SKILLS = "IS_SHOW_SKILLS";

    /// <summary>
    /// The speed thresholds rise from LOW 100,000 to MEDIUM 600,000 to FAST 900,000, and any
    /// comparison against them depends on that order.
    /// </summary>
    public static readonly int SPD_LOW = 100000;
    public static readonly int SPD_MEDIUM = 600000;
    public static readonly int SPD_FAST = 900000;

    /// <summary>
    /// The team centres sit at x = -1 and x = 1, mirrored around PointCenter at x = 0. All five
    /// points in this group share y = -1.2, with the window sides further out at x = ±2.5.
    /// </summary>
    public static readonly Vector3 PointCenterForTeam1 = new Vector3(-1, -1.2f, 0f);
    public static readonly Vector3 PointCenterForTeam2 = new Vector3(1, -1.2f, 0f);
    public static readonly Vector3 PointCenter = new Vector3(0, -1.2f, 0f);
    public static readonly Vector3 LEFT_WINDOW_SIDE = new Vector3(-2.5f, -1.2f, 0f);
    public static readonly Vector3 RIGHT_WINDOW_SIDE = new Vector3(2.5f, -1.2f, 0f);
    /// <summary>
    /// The effect points differ only in z. The -0.3 here matches
    /// PointBonusZForImpactCasterAimEffect, and PointCenterMainEffect's -4.5 matches
    /// PointZForMainEffect, so each pair must be edited together to stay equal.
    /// </summary>
    public static readonly Vector3 PointImpactCasterAimEffect = new Vector3(0f, 0f, -0.3f);
    public static readonly Vector3 PointBGEffect = new Vector3(0f, 0f, 8.0f);
    public static readonly Vector3 PointCutInEffect = new Vector3(0f, 0f, -4.8f);
    public static readonly Vector3 PointCenterMainEffect = new Vector3(0f, 0f, -4.5f);

    /// <summary>
    /// ZForBuffBottom is positive (4) and ZForBuffFront negative (-3), so the two lie on opposite
    /// sides of z = 0.
    /// </summary>
    public static readonly float ZForBuffBottom = 4.0f;
    public static readonly float ZForBuffFront = -3.0f;
    public static readonly float PointZForMainEffect = -4.5f;
    public static readonly float PointBonusZForSpecialImpactEffect = -0.1f;
    public static readonly float PointBonusZForImpactCasterAimEffect = -0.3f;

    public static readonly string LAYER_MASK_FOR_HERO_BATTLE = "HeroBattle";
    /// <summary>
    /// With TICK_INTERVAL at 0.1, ten ticks add up to 1.0 in the same time unit.
    /// </summary>
    public static readonly int MIN_TICK_FOR_PREPARE_BATTLE = 10;
    public static readonly float TIME_SOUL_MOVE = 2f;
    public static readonly float TIME_TO_FADE_OUT_HERO = 0.5f;
    public static readonly float TIME_HERO_MOVE_TO_ANCHOR_POINT_WHEN_REBORN = 0.5f;

    public static readonly float TIME_TO_WAITING_SAVE_DATA = 0.5f;

    public static readonly float TIME_OF_ANIMATION_START = 2.2f;
    public static readonly float TIME_OF_ANIMATION_NEXT_WAVE = 2.0f;
    public static readonly float TIME_OF_ANIMATION_END = 2.0f;
    public static readonly float TIME_OF_ANIMATION_BOSS_WARNING = 2.5f;
    public static readonly float TIME_OF_ANIMATION_BOSS_LEVEL_UP = 2.5f;
    public static readonly float TIME_OF_ANIMATION_SUMMON_FRIEND = 2.5f;
    public static readonly float TIME_OF_ANIMATION_KO = 2.1f;
    /// <summary>
    /// TIME_TO_WAITING_NEXT_WAVE (1) and TIME_TO_WAITING_START_BATTLE (0.5) are both shorter than
    /// every TIME_OF_ANIMATION_ value above, the smallest of which is 2.0.
    /// </summary>
    public static readonly float TIME_TO_WAITING_NEXT_WAVE = 1f;

    public static readonly float TIME_TO_WAITING_START_BATTLE = 0.5f;

    public static readonly float Z_TEXT_ANIMATION_BATTLE = -4;

    public static readonly string SOUL_SKE = "Soul_anim";

    public static readonly int MAX_TIME_TO_AUTO_INCREASE_STAMINA = 180;
    /// <summary>
    /// 180,000 milliseconds, as the name states, is 180 seconds, the same number
    /// MAX_TIME_TO_AUTO_INCREASE_STAMINA holds. They are separate fields, so both need editing to
    /// keep matching.
    /// </summary>
    public static readonly int STAMINA_RECHARGE_STAMINA_MILISECONDS = 180000;

    /// <summary>
    /// These sound ids are digit strings rather than ints, so they are passed and compared as text.
    /// </summary>
    public static readonly string SOUND_MAIN_MENU = "50087";
    public static readonly string SOUND_OPEN_SCREEN = "50238";

	public static readonly int MAX_TIME_SCALE = 2;

    public static readonly int K = 120;
    public static readonly int V = 97;

    public static readonly int K_BUFF = 120;
    public static readonly int V_BUFF = 100;

    /// <summary>
    /// Multipliers in worked form: 1.5 turns 100 into 150, 1.3 turns it into 130, and
    /// BLOCK_MULTIPLE 0.5 halves it to 50.
    /// </summary>
    public static readonly float CRIT_MULTIPLE = 1.5f;
    public static readonly float LETHAL_MULTIPLE = 1.3f;
    public static readonly float BLOCK_MULTIPLE = 0.5f;
    public static readonly float MOVE_SPEED = 1.5f;
    /// <summary>
    /// 1.35 scales a size of 1 to 1.35, an increase of 35 percent.
    /// </summary>
    public static readonly float PERCENT_UNIT_SCALE_WHEN_ULT = 1.35f;

    public static readonly float HEIGHT_DEFAULT_FOR_UNIT_1 = 180f;
    /// <summary>
    /// WIDTH_FOR_HEALTH_BAR_X is 0, so adding it leaves an x coordinate unchanged.
    /// </summary>
    public static readonly float HEIGHT_FOR_HEALTH_BAR_Y = 1.7f;
    public static readonly float WIDTH_FOR_HEALTH_BAR_X = 0.0f;
    /// <summary>
    /// These two hold whole values (40 and 30) but are floats, so arithmetic with them is done in
    /// floating point.
    /// </summary>
    public static readonly float HEIGHT_DISTANCE_BETWEEN_TWO_ROW = 40;
    public static readonly float HEIGHT_CHANGE = 30;
    /// <summary>
    /// 0.1 cannot be held exactly in a binary float, so adding it ten times need not give exactly
    /// 1.0. Comparisons against summed ticks should allow for that.
    /// </summary>
    public static readonly float TICK_INTERVAL = 0.1f;
    public static readonly int MAX_NUMBER_TO_PICK_SKILL_MULTI_20_HEROES = 2;
    public static readonly string QUIT_AREA_BATTLE = "QUIT_ARENA_BATTLE";

    /// <summary>
    /// 1136 by 640 gives a width-to-height ratio of 1.775.
    /// </summary>
    public const int CANVAS_WIDTH = 1136;
    public const int CANVAS_HEIGHT = 640;
    public const int COLUMN_BOX_DEFAULT = 4;
    public const int COLUMN_BOX_WIDE = 5;

    // List of nicknames

    public static string[] RANDOM_NICKNAMES = new string[]
    {
        "ねこにゃん", "わんころ", "いわし", "エンジュ", "メノウ", "ナツメ", "ビワ", "ザクロ", "アカガイ", "アジ", "アナゴ", "イカ", "いくら", "イワシ", "ウニ", "エビ", "カツオ", "カニ", "カンパチ", "キンメダイ", "コハダ", "サケ", "サバ", "サンマ", "たまご", "タイ", "タコ", "ハマチ", "ブリ", "ホタテ", "マグロ", "アサガオ", "アザミ", "アジサイ", "アヤメ", "ウメ", "オモト", "カキツバタ", "カスミソウ", "キキョウ", "キク", "キリ", "ゲッカビジン", "ゴギョウ", "コスモス", "サクラ", "ザクロ", "サザンカ", "サルスベリ", "シバザクラ", "ショウブ", "シロツメクサ", "スイセン", "スイレン", "ススキ", "スズナ", "スズラン", "スダチ", "スミレ", "スモモ", "タンポポ", "ツキミソウ", "ツクシ", "ツツジ", "ツバキ", "ナシ", "ナズナ", "ナデシコ", "ナノハナ", "ハギ", "ハコベラ", "ハス", "ハマナス", "バラ", "ヒガンバナ", "ヒナギク", "ヒナゲシ", "ヒマワリ", "ヒルガオ", "フクジュソウ", "ベニバナ", "ホウセンカ", "ボダイジュ", "ボタン", "ホトケノザ", "ミカン", "ミズバショウ", "モモ", "ヤマブキ", "ヤマモモ", "ユウガオ", "ユリ", "ラン", "リンゴ", "リンドウ", "レンゲ", "ロウバイ", "ワスレナグサ"
    };

    /// <summary>
    /// {0} is wrapped in a colour tag and a size-22 tag, then \n puts {1} on its own line in the
    /// default style. For example, ("A", "B") gives a tagged A above a plain B.
    /// </summary>
    public const string HERO_DETAIL_NAME_FORMAT = "<color=#cbaf60><size=22>{0}</size></color>\n{1}";

    public const int GachaOverBoxLimit = 999;


    public const int EQUIP_TAKEOFF_TOPAZ = 100;
    public const int MaxEquipToSell = 15;
    /// <summary>
    /// Both expand costs are 1000, and both shop expand counts below are 5. These are separate
    /// fields that happen to agree.
    /// </summary>
    public const int HERO_EXPAND_HERO_COST = 1000;
    public const int HERO_EXPAND_EQUIP_COST = 1000;
    public const int ShopExpandHeroBox = 5;
    public const int ShopExpandEquipBox = 5;


    public const int EquipLevelUpMaxMaterial = 5;


    /// <summary>
    /// Passing 3 yields "equip_ground_3", and EquipBorderFormat builds "equip_border_3" the same
    /// way from the same argument.
    /// </summary>
    public const string EquipGroundFormat = "equip_ground_{0}";
    public const string EquipBorderFormat = "equip_border_{0}";

    public const int DungeonTicketGold = 7;
    public const int DungeonTicketX2 = 2;

    public const int CAMPAIGN_CONTINUE_RUBY = 10;

    /// <summary>
    /// The codes here (4002 to 4005, then 7001 and 7002) are all distinct, so a returned code
    /// matches at most one of them.
    /// </summary>
    public const int APPLE_RETURN_ERROR_STATUS_CODE = 4005;
    public const int PACKAGE_NOT_EXITS_STATUS_CODE = 4004;
    public const int PACKAGE_ID_EMPTY_STATUS_CODE = 4003;
    public const int RECEIPT_WRONG_FORMAT_STATUS_CODE = 4002;

    public const int BUY_COIN_VERIFY_FAIL = 7001;
    public const int BUY_COIN_PAYLOAD_NOT_FOUND = 7002;

    public const int HourLimitFindNextX2Event = 2;

    // Raid
    public const long RAID_TIME_FINISH_SAVE = 259200000;
    public const int RAID_MAX_JOIN = 20;
    /// <summary>
    /// RAID_MAX_PLAYTIME 3, RAID_MAX_JOIN 20 and RAID_MAX_FINISH_RECORD 50 are independent values,
    /// and nothing here ties one to another.
    /// </summary>
    public const int RAID_MAX_PLAYTIME = 3;
    public const int RAID_MAX_FINISH_RECORD = 50;

    public const int RAID_MONEY_BUY_TURN = 10;

    /// <summary>
    /// User-facing texts. Several embed \n so the message breaks across lines, and
    /// InvalidApiResponse puts its one {0} on the second line.
    /// </summary>
    public const string InitSystem = "初期化中";
    public const string SyncMasterData = "データ同期中";
    public const string SyncMasterResource = "リソース同期中";
    public const string DownloadErrorConnect = "通信エラー\nネットワーク接続状況を確認してください";
    public const string DownloadTimeOut = "時間切れ\n通信状況が安定した場所で再度お試しください。";
    public const string InvalidDownloadFile = "ダウンロードファイルエラー";
    public const string DownloadErrorStorage = "デバイスの空容量が足りないため、インストール出来ません。";
    public const string LowDeviceStorage = "ストレージメモリが低すぎます\nメモリを解放してもう一度お試しください";
    public const string LoginGoogleFail = "ログイン認証に失敗、もしくはキャンセルされました。";
    public const string LoginGoogle = "Googleログイン";
    public const string LogoutGoogle = "ログアウト";
    public const string InvalidApiResponse = "Invalid api response\n{0}";

    /// <summary>
    /// Retry delays as floats: 1 for downloads and 0.4 for the network, so a network retry waits
    /// less than half as long.
    /// </summary>
    public const float DELAY_RETRY_DOWNLOAD = 1f;
    public const float DELAY_RETRY_NETWORK = 0.4f;
    public const string NoVoiceToDownload = "追加でダウンロードできるボイスはありません";
    /// <summary>
    /// Given 5, RankFormat yields "5位", RankUpFormat "(↑5)" and RankDownFormat "(↓5)".
    /// </summary>
    public const string RankFormat = "{0}位";
    public const string RankUpFormat = "(↑{0})";
    public const string RankDownFormat = "(↓{0})";
    /// <summary>
    /// Given 3 and 10, this yields "3/10".
    /// </summary>
    public const string DownloadFormat = "{0}/{1}";
    public const string StatusCodeFormat = "[エラーコード:{0}]";
    public const string CustomerSupportLink = "https://form-cloud.net/cs/example_app/help?userid={0}";
    public const string UserIdFormat = "ユーザーID : {0}";
    /// <summary>
    /// Both extensions include the leading dot, so they append straight to a base name: "a" +
    /// PngExtension is "a.png".
    /// </summary>
    public const string PngExtension = ".png";
    public const string JpgExtension = ".jpg";


    /// <summary>
    /// Maps each listed MailSenderType to a fixed English label. Any value without its own case,
    /// including an int cast to the enum outside its named members, falls to default. The labels
    /// are literals, unlike the localized text DifficultName returns.
    /// </summary>
    public static string SenderToLabel(MailSenderType sender)
    {
        switch (sender)
        {
            case MailSenderType.None:
                return "None";
            case MailSenderType.UserFriend:
                return "User Friend";
            case MailSenderType.SummonFriend:
                return "Summon Friend";
            case MailSenderType.Shop:
                return "Buy In Shop";
            case MailSenderType.Arena:
                return "Play Battle Arena";
            case MailSenderType.ArenaGradeUp:
                return "Arena Grade Up";
            case MailSenderType.ArenaReward:
                return "Arena Reward";
            case MailSenderType.PassBonus:
                return "Pass Bonus";
            case MailSenderType.Quest:
                return "Quest";
            case MailSenderType.CastleRushPoint:
                return "Castle Rush Point";
            case MailSenderType.CastleRushReward:
                return "Play Battle Rush";
            case MailSenderType.CastleRushExchange7Ks:
                return "Castle Rush Exchange 7Ks";
            case MailSenderType.RaidReward:
                return "Raid Reward";
            case MailSenderType.RaidExchange:
                return "Raid Exchange";
            case MailSenderType.LoginReward:
                return "Login Reward";
            case MailSenderType.BattleRealtimeReward:
                return "Battle Realtime Reward";
            case MailSenderType.BattleFirstClearReward:
                return "Battle First Clear Reward";
            case MailSenderType.BattleTowerReward:
                return "Battle Tower Reward";
            case MailSenderType.BattleDungeonReward:
                return "Battle Dungeon Reward";
            case MailSenderType.GuildCheckInReward:
                return "Guild Check In Reward";
            case MailSenderType.Documentary:
                return "Documentary";
            default:
                // The default branch also catches any MailSenderType member that has no case
                // above.
                return "Cheat";
        }
    }

    //Asset Hero
    public const string Hero_Miss = "Hero_Miss";
    /// <summary>
    /// Each asset key's text equals its own field name, so a key can be found from its text and the
    /// text from the field.
    /// </summary>
    public const string Hero_Block = "Hero_Block";
    public const string Hero_Counter_Attack = "Hero_Counter_Attack";
    public const string Hero_Critical = "Hero_Critical";
    public const string Hero_Lethal_Attack = "Hero_Lethal_Attack";
    public const string Hero_Speed_Attack = "Hero_Speed_Attack";
    public const string Hero_Life_Steal = "Hero_Life_Steal";
    public const string Hero_Heal = "Hero_Heal";
    public const string Hero_Reborn = "Hero_Reborn";

    // Buff

    public const string Hero_Buff_Increase_Phys_Atk = "Hero_Buff_Increase_Phys_Atk";
    /// <summary>
    /// Most buff keys come in Increase and Decrease pairs, and each text equals its field name.
    /// </summary>
    public const string Hero_Buff_Decrease_Phys_Atk = "Hero_Buff_Decrease_Phys_Atk";

    public const string Hero_Buff_Increase_Magic_Atk = "Hero_Buff_Increase_Magic_Atk";
    public const string Hero_Buff_Decrease_Magic_Atk = "Hero_Buff_Decrease_Magic_Atk";

    public const string Hero_Buff_Increase_Def = "Hero_Buff_Increase_Def";
    public const string Hero_Buff_Decrease_Def = "Hero_Buff_Decrease_Def";

    public const string Hero_Buff_Taunt = "Hero_Buff_Taunt";

    public const string Hero_Buff_Increase_Damage = "Hero_Buff_Increase_Damage";
    public const string Hero_Buff_Decrease_Damage = "Hero_Buff_Decrease_Damage";

    public const string Hero_Buff_Increase_Preduce_Damage = "Hero_Buff_Increase_Preduce_Damage";
    public const string Hero_Buff_Decrease_Preduce_Damage = "Hero_Buff_Decrease_Preduce_Damage";

    public const string Hero_Buff_Increase_Block_Rate = "Hero_Buff_Increase_Block_Rate";
    public const string Hero_Buff_Decrease_Block_Rate = "Hero_Buff_Decrease_Block_Rate";

    public const string Hero_Buff_Increase_Critical_Rate = "Hero_Buff_Increase_Critical_Rate";
    public const string Hero_Buff_Decrease_Critical_Rate = "Hero_Buff_Decrease_Critical_Rate";

    public const string Hero_Buff_Stolen = "Hero_Buff_Stolen";

    public const string Hero_Buff_Increase_Counter_Rate = "Hero_Buff_Increase_Counter_Rate";
    public const string Hero_Buff_Decrease_Counter_Rate = "Hero_Buff_Decrease_Counter_Rate";

    public const string Hero_Buff_Increase_Lethal_Rate = "Hero_Buff_Increase_Lethal_Rate";
    public const string Hero_Buff_Decrease_Lethal_Rate = "Hero_Buff_Decrease_Lethal_Rate";

    public const string Hero_Buff_Immune_Physic = "Hero_Buff_Immune_Physic";
    public const string Hero_Buff_Immune_Magic = "Hero_Buff_Immune_Magic";

    public const string Hero_Buff_Immune_All_Atk = "Hero_Buff_Immune_All_Atk";

    public const string Hero_Buff_Immune_HP_Atk = "Hero_Buff_Immune_HP_Atk";

    public const string Hero_Buff_Immune_Bad_Status = "Hero_Buff_Immune_Bad_Status";

    public const string Hero_Buff_Ignore_Def = "Hero_Buff_Ignore_Def";

    public const string Hero_Buff_Ignore_Shield = "Hero_Buff_Ignore_Shield";
    public const string Hero_Buff_Damage_Default = "Hero_Buff_Damage_Default";
    public const string Hero_Buff_Damage_Bonus = "Hero_Buff_Damage_Bonus";

    public const string Hero_Buff_Remove_Bad_Status = "Hero_Buff_Remove_Bad_Status";
    public const string Hero_Buff_Remove_Buff = "Hero_Buff_Remove_Buff";
    public const string Hero_Buff_Remove_Debuff = "Hero_Buff_Remove_Debuff";

    public const string Hero_Buff_Decrease_Turn_Buff = "Hero_Buff_Decrease_Turn_Buff";

    public const string Hero_Buff_Fear = "Hero_Buff_Fear";
    public const string Hero_Buff_Sleep = "Hero_Buff_Sleep";
    public const string Hero_Buff_Stun = "Hero_Buff_Stun";
    public const string Hero_Buff_Tied_Up = "Hero_Buff_Tied_Up";
    public const string Hero_Buff_Frozen = "Hero_Buff_Frozen";
    public const string Hero_Buff_Silence = "Hero_Buff_Silence";
    public const string Hero_Buff_Death = "Hero_Buff_Death";
    public const string Hero_Buff_Burn = "Hero_Buff_Burn";
    public const string Hero_Buff_Bleeding = "Hero_Buff_Bleeding";
    public const string Hero_Buff_Poison = "Hero_Buff_Poison";
    public const string Hero_Buff_Darkness = "Hero_Buff_Darkness";


    /// <summary>
    /// Each Hero_Immune_ key here mirrors a status key above with Buff removed, for example
    /// Hero_Buff_Stun and Hero_Immune_Stun.
    /// </summary>
    public const string Hero_Immune_Fear = "Hero_Immune_Fear";
    public const string Hero_Immune_Sleep = "Hero_Immune_Sleep";
    public const string Hero_Immune_Stun = "Hero_Immune_Stun";
    public const string Hero_Immune_Tied_Up = "Hero_Immune_Tied_Up";
    public const string Hero_Immune_Frozen = "Hero_Immune_Frozen";
    public const string Hero_Immune_Silence = "Hero_Immune_Silence";
    public const string Hero_Immune_Death = "Hero_Immune_Death";
    public const string Hero_Immune_Burn = "Hero_Immune_Burn";
    public const string Hero_Immune_Bleeding = "Hero_Immune_Bleeding";
    public const string Hero_Immune_Poison = "Hero_Immune_Poison";
    public const string Hero_Immune_Darkness = "Hero_Immune_Darkness";

    public const string Hero_Immune_Physic = "Hero_Immune_Physic";
    public const string Hero_Immune_Magic = "Hero_Immune_Magic";

    public const string Hero_Immune_All_Atk = "Hero_Immune_All_Atk";

    public const string Hero_Immune_HP_Atk = "Hero_Immune_HP_Atk";

    public const string Hero_Buff_Decrease_Cooldown = "Hero_Buff_Decrease_Cooldown";
    public const string Hero_Buff_Increase_Cooldown = "Hero_Buff_Increase_Cooldown";
    
    /// <summary>
    /// Several keys below come in pairs of a Hero_Buff_ form and a matching Hero_ form without
    /// Buff, such as Hero_Buff_Reflect_Damage and Hero_Reflect_Damage.
    /// </summary>
    public const string Hero_Buff_Reflect_Damage = "Hero_Buff_Reflect_Damage";
    public const string Hero_Reflect_Damage = "Hero_Reflect_Damage";

    public const string Hero_Buff_Immune_Debuff = "Hero_Buff_Immune_Debuff";
    public const string Hero_Immune_Debuff = "Hero_Immune_Debuff";

    public const string Hero_Buff_Decrease_Heal_HP = "Hero_Buff_Decrease_Heal_HP";
    public const string Hero_Decrease_Heal_HP = "Hero_Decrease_Heal_HP";
    
    public const string Hero_Buff_Increase_Heal_HP = "Hero_Buff_Increase_Heal_HP";
    public const string Hero_Increase_Heal_HP = "Hero_Increase_Heal_HP";
    
    public const string Hero_Buff_Immune_Reflect_Damage = "Hero_Buff_Immune_Reflect_Damage";
    public const string Hero_Immune_Reflect_Damage = "Hero_Immune_Reflect_Damage";

    /// <summary>
    /// These are separate keys from the _Critical_Rate pair above, and their texts differ, so they
    /// never match each other.
    /// </summary>
    public const string Hero_Buff_Decrease_Critical = "Hero_Buff_Decrease_Critical";
    public const string Hero_Buff_Increase_Critical = "Hero_Buff_Increase_Critical";
    
    public const string Hero_Buff_Decrease_Lethal = "Hero_Buff_Decrease_Lethal";
    public const string Hero_Buff_Increase_Lethal = "Hero_Buff_Increase_Lethal";

    public const string Hero_Buff_Immune_All_Damage = "Hero_Buff_Immune_All_Damage";
    public const string Hero_Immune_All_Damage = "Hero_Immune_All_Damage";
    
    public const string Hero_Buff_Immune_Number_Damage = "Hero_Buff_Immune_Number_Damage";
    public const string Hero_Immune_Number_Damage = "Hero_Immune_Number_Damage";
    
    // Animation hero state
    public const string UNIT_ANIM_IDLE = "idle";
    /// <summary>
    /// Field names and animation texts differ. MOVE maps to "walk", ATK to "atk1" and CRIT_ATK to
    /// "atk2". ULT1 through ULT5 map in order to "skill1" through "skill5".
    /// </summary>
    public const string UNIT_ANIM_MOVE = "walk";
    public const string UNIT_ANIM_STUN = "stun";
    public const string UNIT_ANIM_DAMAGED = "damaged";
    public const string UNIT_ANIM_ATK = "atk1";
    public const string UNIT_ANIM_CRIT_ATK = "atk2";
    public const string UNIT_ANIM_ULT1 = "skill1";
    public const string UNIT_ANIM_ULT2 = "skill2";
    public const string UNIT_ANIM_ULT3 = "skill3";
    public const string UNIT_ANIM_ULT4 = "skill4";
    public const string UNIT_ANIM_ULT5 = "skill5";
    public const string UNIT_ANIM_DEATH = "death";
    public const string UNIT_ANIM_CHEER = "cheer";
    public const string UNIT_ANIM_APPEAR = "appear";
    public const string UNIT_ANIM_TIED_UP = "tiedup";
    public const string UNIT_ANIM_SLEEP = "sleep";

    //Battle
    public const string LOG_FILE_NAME = "Battle_{0}_ID_{1}";
    /// <summary>
    /// Battle log templates. Each {n} slot needs an argument at that index when formatted, so
    /// adding a slot means passing one more value.
    /// </summary>
    public const string LOG_BATTLE_ID = "Battle Name: {0} - ID: {1}";
    public const string LOG_BATTLE_CREATE_HERO = "****************** \n Create Hero - {0}";
    /// <summary>
    /// Fourteen slots, {0} to {13}. {3}/{4} prints two numbers split by a slash, such as 50/120.
    /// {9} to {12} each get a percent sign, and {13} follows the Buff line as a block of text.
    /// </summary>
    public const string LOG_HERO_INFO =
        "*****Rebuild Hero***** \n" +
        "Name :     {0} \n" +
        "Level:     {1} \n" +
        "Rarity:    {2} \n" +
        "HP:        {3}/{4} \n" +
        "PhysicAtk: {5} \n" +
        "MagicAtk:  {6} \n" +
        "Def:       {7} \n" +
        "SPD:       {8} \n" +
        "Counter:   {9}% \n" +
        "Crit:      {10}% \n" +
        "Lethal:    {11}% \n" +
        "Block:     {12}% \n" +
        "-------------------- \nBuff : \n{13}******************";
    /// <summary>
    /// Formats one value followed by a space and a line break, so several results joined end to end
    /// each sit on their own line.
    /// </summary>
    public const string LOG_HERO_BUFF = "{0} \n";
    public const string LOG_BATTLE_START = "Battle Start - Seed: {0}\n ---------------------------";
    public const string LOG_BATTLE_END = "--------------------------- \n Battle End | Time: {0}";
    public const string LOG_BATTLE_QUIT = "--------------------------- \n Battle Quit";
    public const string LOG_BATTLE_OVERAL_TURN = "--------------------------- \n {0} End Overal Turn {1}----------------------------------";
    public const string LOG_BATTLE_PREPARE_TO_ATTACK = "\n({0} Team {1}) - Prepare To Attack";
    public const string LOG_BATTLE_ATTACK= "\n({0} Team {1}) - Attack with {2} | Time: {3}";
    public const string LOG_BATTLE_DEAL_DAMAGE= "\n({0} Team {1}) {2} DAMAGE given to {3}: {4} Total Damage ({5}) | Time: {9}";
    public const string LOG_BATTLE_HP_AFTER_DAMAGE = "\n({0} Team {1}) HP: {2}/{3}";
    /// <summary>
    /// Seven slots, {0} to {6}. The heal value goes at {2}, an HP pair at {4}/{5}, and the time
    /// last at {6}.
    /// </summary>
    public const string LOG_BATTLE_HEAL= "\n({0} Team {1}) Has Been HEAL {2} HP | {3} HP: {4}/{5} | Time: {6}";
    public const string LOG_HERO_DEATH = "\n({0} Team {1}) - DEAD | Time: {2}";
    public const string LOG_HERO_STUN = "\n({0} Team {1}) - Got STUN";
    public const string LOG_HERO_REBORN= "\n({0} Team {1}) - Has Been REBORN With {2} HP | Time: {3}";
    public const string LOG_HERO_REMOVE_BUFF= "\n({0} Team {1}) - Remove Buff {2} | Time: {3}";
    /// <summary>
    /// Each wave and result line takes only a time value at {0}.
    /// </summary>
    public const string LOG_BATTLE_NEXT_WAVE= "\nNEXT WAVE | Time: {0}";
    public const string LOG_BATTLE_FINISH_WAVE = "\nFINISH WAVE | Time: {0}";
    public const string LOG_BATTLE_WIN = "\nBATTLE WIN | Time: {0}";
    public const string LOG_BATTLE_LOSE = "\nBATTLE LOSE | Time: {0}";
    public const string LOG_BATTLE_DRAW = "\nBATTLE DRAW | Time: {0}";
    public const string LOG_BATTLE_BUFF = "\nBuff ({0}) to ({1} Team {2}) | Time: {3}";
    
    //Sound define
    public const string ButtonClick = "ButtonClick";
	/// <summary>
	/// Sound name texts mostly differ from their field names; for example, SOUND_DEATH holds
	/// "death_se".
	/// </summary>
	public const string ButtonCancel = "ButtonCancel";
    public const string MusicTitle = "Title";
    public const string SOUND_BOSS = "Boss";
    public const string SOUND_HOME_PAGE = "HomePage";
    public const string SOUND_ADVENTURE_MAP = "AdventureMap";
	public const string SOUND_ARENA = "Arena";
    public const string SOUND_NEXT_WAVE = "NextWave";
    public const string SOUND_ARENA_BATTLE = "ArenaBattle";
    public const string SOUND_NORMAL_BATTLE = "NormalBattle";
	public const string SOUND_CASTLE_RUSH_BATTLE = "CastleRushBattle";
    public const string SOUND_CASTLE_TOWER_BATTLE = "CastleTowerBattle";
    public const string SOUND_REALTIME_BATTLE = "RealtimeBattle";
    public const string SOUND_RAID_BATTLE = "RaidBattle";
    public const string SOUND_DUNGEON_BATTLE = "DungeonBattle";
    public const string SOUND_WIN_BATTLE = "WinBattle";
    public const string SOUND_LOSE_BATTLE = "LoseBattle";
    public const string SOUND_GACHA_MENU = "Gacha";
    public const string SOUND_FALLING = "FallingSound";
    public const string SOUND_DROP_BOX = "DropBox";
    public const string SOUND_OPEN_BOX = "OpenBox";
    public const string SOUND_TYPE_MESSAGE = "TypeMessage";
    public const string SOUND_ATTACK_MISS = "AttackMiss";
    public const string SOUND_DARKNESS = "Darkness";
    public const string SOUND_FEAR = "Fear";
    public const string SOUND_SLEEP = "Sleep";
    public const string SOUND_TIEDUP = "Tiedup";
	public const string SOUND_CONFUSE = "Confuse";
	public const string SOUND_STUN = "Stun";
	public const string SOUND_BLEED = "Bleeding";
	public const string SOUND_BURN = "Burn";
	public const string SOUND_CURSE = "Curse";
    public const string SOUND_POISON = "Poison";
    public const string SOUND_FROZEN = "Frozen";
    public const string SOUND_DESTROY_FROZEN = "DestroyFrozen";
    public const string SOUND_BUFF_ATK = "BuffAttack";
    public const string SOUND_BUFF_DEF = "BuffDef";
    public const string SOUND_SOUl_APPEAR = "SoulAppear";
    public const string SOUND_DEATH = "death_se";
    public const string SOUND_REBORN = "reborn_se";

    public const string SOUND_TEXT_SLIDE = "textslide_se";
    public const string SOUND_TEXT_START_BATTLE = "textbattlestart_se";
    public const string SOUND_TEXT_NEXT_WAVE = "textnextbattle_se";
    public const string SOUND_TEXT_BOSS_APPEAR = "textbossappear_se";
    public const string SOUND_TEXT_END_BATTLE = "textbattleend_se";
    /// <summary>
    /// SOUND_TEXT_SUMMON_FRIEND holds the same text as SOUND_TEXT_START_BATTLE, and SOUND_TEXT_KO
    /// the same as SOUND_TEXT_END_BATTLE, so each pair names one sound. Changing one field leaves
    /// its twin unchanged.
    /// </summary>
    public const string SOUND_TEXT_SUMMON_FRIEND = "textbattlestart_se";
    public const string SOUND_TEXT_KO = "textbattleend_se";
    public const string SOUND_OPEN_CLOSE_MAKIMONO = "makimono_1_se";
    public const string SOUND_OPEN_MAILBOX = "open_post_se";
    public const string SOUND_STRENGTHEN = "strengthen_se";
    public const string SOUND_STRENGTHEN_BIGSUCCESS = "strengthen_bigsuccess_se";
    public const string SOUND_RANKUP = "rankup_se";
    public const string SOUND_OVERLIMIT = "overlimit_se";
    public const string SOUND_FUSION = "fusion_se";
    public const string SOUND_GACHA_ONE = "gacha_1ren_animation_se";
    public const string SOUND_GACHA_MUTI = "gacha_11ren_animation_se";
    public const string SOUND_GACHA_MUTI_SPECIAL = "gacha_11ren_animation_kakutei_se";
    public const string SOUND_GACHA_MUTI_CHARACTEROPEN = "gacha_11ren_characteropen_se";
    public const string SOUND_CHARACTER_NORMAL = "gacha_normalcharacter_se";
    public const string SOUND_CHARACTER_SPECIAL = "gacha_specialcharacter_se";
    public const string SOUND_REWARD_GOLD = "Sell_se";
    public const string SOUND_REWARD_RUBY = "Ruby_se";
    public const string SOUND_CLEARQUEST = "clearquest_se";
    public const string SOUND_USERLEVELUP = "userlevelup_se";
    public const string SOUND_FIREWORD = "upgrade_success_se";
    public const string SOUND_SHOW_HERO_IN_HOMEPAGE = "ShowHeroInHomePage";
    public const string SOUND_CUT_SCENE = "CutScene_se";
    public const string SOUND_ARENA_ANIMATION = "Arena_vs_animation_se";
    
    /// <summary>
    /// The raid sound names use bgm_ and se_ prefixes rather than the _se suffix most sounds above
    /// use, so the text must be copied exactly.
    /// </summary>
    public const string SOUND_RAIDMENU = "bgm_raidboss_top";
    public const string SOUND_RAIDMENU_START = "se_raidboss_start";
    public const string SOUND_RAIDMENU_SHOW = "se_raidboss_op";
    
    public const string SOUND_CASTLERUSH = "castlerush_se";
    public const string SOUND_CASTLERUSH_START = "castlerush_start_se";
    
    public const float DUCK_VALUE = 1f;
    
    /// <summary>
    /// SystemVoiceGacha and SystemVoiceArena hold the same texts as SOUND_GACHA_MENU and
    /// SOUND_ARENA ("Gacha" and "Arena") but are separate fields.
    /// </summary>
    public const string SystemVoiceGacha = "Gacha";
    public const string SystemVoiceLevelup = "LevelUp";
    public const string SystemVoiceArena = "Arena";
    public const string SystemVoiceRaid = "Raid";
    public const string SystemVoiceGachaConfirm = "GachaConfirm";

    /// <summary>
    /// A plain static array: any code can reassign the field or edit an element. It lists three
    /// names numbered 1 to 3.
    /// </summary>
    public static string[] SystemVoiceShop = new string[]
    {
        "Shop1", "Shop2", "Shop3"
    };

    /// <summary>
    /// Two separate, non-readonly string fields rather than an array like the other voice groups.
    /// </summary>
    public static string SystemVoiceCastleRush1 = "CastleRush1";
    public static string SystemVoiceCastleRush2 = "CastleRush2";
    public static string[] SystemVoiceGiftbox = new string[]
    {
        "GiftBox1", "GiftBox2"
    };
    /// <summary>
    /// The no-mail names put an underscore before the digit, unlike GiftBox1 and GiftBox2 above.
    /// </summary>
    public static string[] SystemVoiceGiftboxNoMail = new string[]
    {
        "MailBoxNoMail_1", "MailBoxNoMail_2"
    };
    
    public static string[] SystemVoiceQuest = new string[]
    {
        "Quest1", "Quest2"
    };
    
    public static string[] SystemVoiceDressingRoom = new string[]
    {
        "DressingRoom1", "DressingRoom2", "DressingRoom3"
    };
    
    public static string[] SystemVoiceDocumentary = new string[]
    {
        "Documentary1", "Documentary2", "Documentary3"
    };

    // Sound pos in skeleton

    public const string HEATH_POINT = "heath_point";
    /// <summary>
    /// Each point name's text matches its field name except for case.
    /// </summary>
    public const string CUSTOM_TOP_POINT = "custom_top_point";
    public const string CUSTOM_BOTTOM_POINT = "custom_bottom_point";
    public const string CUSTOM_SHIELD_POINT = "custom_shield_point";

    /// <summary>
    /// Returns a title and message for the currency as Key and Value. Each case reads two
    /// localization keys built as NotEnough plus the currency name plus Title or Message. A
    /// CurrencyType with no case leaves both as string.Empty, so the pair comes back empty, and a
    /// new currency needs its own case to get text.
    /// </summary>
    public static KeyValuePair<string, string> GetNotEnoughMoney(CurrencyType type)
    {
        var title = string.Empty;
        var message = string.Empty;
        switch (type)
        {
            case CurrencyType.BoughtRuby:
                title = Localize.Get("NotEnoughBoughtRubyTitle");
                message = Localize.Get("NotEnoughBoughtRubyMessage");
                break;
            case CurrencyType.Ruby:
                title = Localize.Get("NotEnoughRubyTitle");
                message = Localize.Get("NotEnoughRubyMessage");
                break;
            case CurrencyType.Stamina:
                title = Localize.Get("NotEnoughStaminaTitle");
                message = Localize.Get("NotEnoughStaminaMessage");
                break;
            case CurrencyType.CastlePoint:
                title = Localize.Get("NotEnoughCastlePointTitle");
                message = Localize.Get("NotEnoughCastlePointMessage");
                break;
            case CurrencyType.Ticket:
                title = Localize.Get("NotEnoughTicketTitle");
                message = Localize.Get("NotEnoughTicketMessage");
                break;
            case CurrencyType.Gold:
                title = Localize.Get("NotEnoughGoldTitle");
                message = Localize.Get("NotEnoughGoldMessage");
                break;
            case CurrencyType.Other:
                title = Localize.Get("NotEnoughOtherTitle");
                message = Localize.Get("NotEnoughOtherMessage");
                break;
            case CurrencyType.Package:
                title = Localize.Get("NotEnoughPackageTitle");
                message = Localize.Get("NotEnoughPackageMessage");
                break;
            case CurrencyType.Key:
                title = Localize.Get("NotEnoughKeyTitle");
                message = Localize.Get("NotEnoughKeyMessage");
                break;
            case CurrencyType.Topaz:
                title = Localize.Get("NotEnoughTopazTitle");
                message = Localize.Get("NotEnoughTopazMessage");
                break;
            case CurrencyType.Exp:
                title = Localize.Get("NotEnoughExpTitle");
                message = Localize.Get("NotEnoughExpMessage");
                break;
            case CurrencyType.Honor:
                title = Localize.Get("NotEnoughHonorTitle");
                message = Localize.Get("NotEnoughHonorMessage");
                break;
        }

        // Key carries the title and Value the message, so callers read .Key for the heading.
        return new KeyValuePair<string, string>(title, message);
    }

    /// <summary>
    /// JP and EN texts come in pairs (timeout, retry message, retry button), and the choice between
    /// them is made elsewhere.
    /// </summary>
    public const string SOCKET_REQUEST_TIME_OUT_JP = "サーバーからの応答がありません。";
    public const string SOCKET_REQUEST_TIME_OUT_EN = "Network timeout, please retry again!";
    public const string RETRY_MSG_JP = "ネットワークエラーです。しばらくたってから\n再度お試しください。";
    public const string RETRY_MSG_EN = "Network error, please retry again!";
    public const string RETRY_BUTTON_JP = "再接続";
    public const string RETRY_BUTTON_EN = "RETRY";

    /// <summary>
    /// LinkEmailSuccess and LinkEmailConfirm take three slots, {0} to {2}, in the same order, while
    /// LinkEmailSuccessNoNickname drops the first and takes only {0} and {1}. The colour tags use
    /// an eight-digit hex value.
    /// </summary>
    public const string LinkEmailSuccess = "プレイデータの連携が完了しました。\n<color=#FF0000FF>ユーザー名：</color>\n{0}\n<color=#FF0000FF>ユーザーID：</color>\n{1}\n<color=#FF0000FF>Google アカウント：</color>\n{2}";
    public const string LinkEmailSuccessNoNickname = "プレイデータの連携が完了しました。\n<color=#FF0000FF>ユーザーID：</color>\n{0}\n<color=#FF0000FF>Google アカウント：</color>\n{1}";
    /// <summary>
    /// These three messages have no slots and are shown as given.
    /// </summary>
    public const string UnlinkGmailConfirm = "ログアウトしたら、Gmailからアカウントのデーターが外されます。\n本当によろしいでしょうか？";
    public const string LinkEmailConfirm = "このGmailにすでに連携されたアカウントがあります。\nこのアカウントでプレイしますか？\n<color=#FF0000FF>ユーザー名：</color>\n{0}\n<color=#FF0000FF>ユーザーID：</color>\n{1}\n<color=#FF0000FF>Google アカウント：</color>\n{2}";
    public const string ForceUpdateDataMessage = "アプリデータが更新されました。\nタイトル画面に戻ります。";
    public const string BanAccountMessage = "このアカウントは利用できません。";
    public const string TIME_SERVER_OR_DEVICE = "time_server_or_device";
    public const int KICK_OUT_GUILD = 710;
    public const int CHAT_MAX_MESS = 150;
    /// <summary>
    /// Given ("A", 3), this yields "A × 3".
    /// </summary>
    public const string NAME_NUMBER = "{0} × {1}";
    public const int TOWER_CONTINUE_TOPAZ = 300;
    /// <summary>
    /// All TITLE_ texts share one colour tag and all CONTENT_ texts another, so titles and bodies
    /// keep distinct colours across these popups.
    /// </summary>
    public const string TITLE_POPUP_WARNING_DISCONNECT = "<color=#ce5420>サーバー接続失敗</color>";
    public const string CONTENT_POPUP_WARNING_DISCONNECT = "<color=#afa070>サーバーとの接続が切れました。</color>";
    public const string TITLE_POPUP_SHOW_RECOVER_STAMINA_FULL = "<color=#ce5420>カギ回復</color>";
    public const string CONTENT_POPUP_SHOW_RECOVER_STAMINA_FULL = "<color=#afa070>冒険スタミナが回復しました。</color>";
    public const string TITLE_POPUP_CONFIRM_USE_TICKET = "<color=#ce5420>チケットを使用</color>";
    public const string CONTENT_POPUP_CONFIRM_USE_TICKET = "<color=#afa070>チケットで閉じられているダンジョンを\nオープンしますか？</color>";

    /// <summary>
    /// Returns the localized name for Easy, Normal or Hard, using the enum member's name as the
    /// key. Any other value gets string.Empty with no lookup.
    /// </summary>
    public static string DifficultName(DifficultyType type)
    {
        switch (type)
        {
            case DifficultyType.Easy:
                return Localize.Get("Easy");
            case DifficultyType.Normal:
                return Localize.Get("Normal");
            case DifficultyType.Hard:
                return Localize.Get("Hard");
            default:
                return string.Empty;
        }
    }

    public const int LastChapterEasy1 = 3;

    /// <summary>
    /// Each story key's text equals its own field name, for example Formation holds "Formation", so
    /// a key can be found by searching for the name.
    /// </summary>
    public const string BeginGachaTutorialStory = "BeginGachaTutorialStory";
    public const string GachaScreenStory = "GachaScreenStory";
    public const string BeginEditDeckTutorialStory = "BeginEditDeckTutorialStory";
    public const string EditDeckScreenTutorialStory = "EditDeckScreenTutorialStory";
    public const string BeginAdventureTutorialStory = "BeginAdventureTutorialStory";
    public const string AdventureTutorialStory = "AdventureTutorialStory";
    public const string AdventureSummonStory = "AdventureSummonStory";
    public const string CastleTowerTutorialStory = "CastleTowerTutorialStory";
    public const string FinishCastleTowerTutorialStory = "FinishCastleTowerTutorialStory";
    public const string FinishDungeonTutorialStory = "FinishDungeonTutorialStory";
    public const string DungeonTutorialStory = "DungeonTutorialStory";
    public const string ArenaTutorialStory = "ArenaTutorialStory";
    public const string RaidTutorialStory = "RaidTutorialStory";
    public const string RaidInfoStory = "RaidInfoStory";
    public const string RequireJoinGuildStory = "RequireJoinGuildStory";
    public const string FinishCastleRushTutorialStory = "FinishCastleRushTutorialStory";
    public const string FinishArenaTutorialStory = "FinishArenaTutorialStory";
    public const string FinishRaidTutorialStory = "FinishRaidTutorialStory";
    public const string BeginStrengthenStory = "BeginStrengthenStory";
    public const string EndStrengthenStory = "EndStrengthenStory";
    public const string BeginOverlimitStory = "BeginOverlimitStory";
    public const string EndOverlimitStory = "EndOverlimitStory";
    public const string BeginSellHeroStory = "BeginSellHeroStory";
    public const string EndSellHeroStory = "EndSellHeroStory";
    public const string BeginRankUpStory = "BeginRankUpStory";
    public const string EndRankUpStory = "EndRankUpStory";
    public const string BeginDressingRoomStory = "BeginDressingRoomStory";
    public const string CastleTowerText = "CastleTowerText";
    public const string AnimRaidIntro = "AnimRaidIntro";
    public const string GuerrillaFirstStory = "GuerrillaFirstStory";
    public const string GachaMultiHero = "GachaMultiHero";
    public const string GachaMultiEquip = "GachaMultiEquip";
    public const string GachaMidHero = "GachaMidHero";
    public const string GachaMid = "GachaMid";
    public const string GachaMidEquip = "GachaMidEquip";
    public const string GachaDetail = "GachaDetail";
    public const string Gacha_Anim = "Gacha_Anim";
    public const string Formation = "Formation";
    public const string GachaCharacter01 = "GachaCharacter01";
    public const string GachaCharacter02 = "GachaCharacter02";

    /// <summary>
    /// Both prefixes end in \n, so text placed after them starts on a new line.
    /// </summary>
    public const string GuerrillaHeroTime = "閉店まで\n";
    public const string GuerrillaShopTime = "残り時間\n";
    /// <summary>
    /// {0} takes a prefix such as GuerrillaShopTime, and {1,0:00} pads the number to two digits
    /// with no extra width. So (prefix, 5) gives the prefix, then 05, then the trailing unit
    /// character.
    /// </summary>
    public const string GuerrillaSecondFormat = "{0}{1,0:00}秒";
    /// <summary>
    /// One slot for the price, followed by a trailing currency character.
    /// </summary>
    public const string PassBonusPrice = "福袋を買う　{0}円";
    /// <summary>
    /// Given ("A", 12), this yields "A    Lv12", with four spaces between the two parts.
    /// </summary>
    public const string UserProfileHeader = "{0}    Lv{1}";
}
