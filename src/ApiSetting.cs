/// <summary>
/// Builds every server and CDN address the client uses from fixed domain constants and relative
/// endpoint paths. GetApiUrl joins API endpoints to API_DOMAIN with a slash. Resource files use a
/// domain the server can replace at runtime through SetResourceDomain, with the built-in one as
/// fallback. Master data paths are formatted into their own fixed domain. The endpoint paths are
/// private, so callers only see the getter methods; the iOS purchase verification path is the one
/// exception and is public.
/// </summary>
public static class ApiSetting
{
	public const string API_DOMAIN = "https://api.game.example";
	public const string RESOURCE_DOMAIN = "https://cdn.game.example/ayakashi2/cbt2";
	/// <summary>
	/// A format string whose {0} slot takes the path passed to GetMasterDataUrl.
	/// </summary>
	public const string MASTER_DATA_DOMAIN = "https://cdn.game.example/ayakashi2/masterdata/prod/{0}";
	
	// Server setting
	private const string API_START_UP = "api/system/checkstartup";
	private const string API_GET_SETTING = "api/system/getsetting";

	// Auth
	private const string API_REGISTER = "api/user/register";
	private const string API_LOGIN = "api/user/login";
	
	// Push url
	private const string API_SYNC_MASTER_DATA = "api/data/sync_masterdata";
	private const string API_SYNC_RESOURCE = "api/data/sync_resource";

	// Sync time
	private const string API_GET_TIME = "api/system/time";
	
	// Cloud save
	private const string API_UPLOAD_USER_DATA = "api/data/sync_user_data";
	private const string API_DOWNLOAD_USER_DATA = "api/data/download_user_data";

	// Arena
	private const string API_GET_ARENA_RANKING = "api/arena/leader_board"; 
	private const string API_GET_ARENA_OPPONENT = "api/arena/start_battle";
	private const string API_GET_ARENA_RESULT = "api/arena/commit_battle_result";
	private const string API_GET_REPLAYS = "api/arena/get_replays";
	private const string API_GET_USER_INFO_COMMON = "api/userinfo/getuserinfocommon";
	private const string API_CHECK_ARENA_REWARD = "api/arena/check_reward";
	private const string API_GET_ARENA_REWARD = "api/arena/get_reward";

	// Friend
	private const string API_SYNC_SERVER_DATA = "api/data/sync_server_data";
	private const string API_REQUEST_ADD_FRIEND = "api/friend/invite";
	private const string API_RESPONSE_ADD_FRIEND = "api/friend/response";
	private const string API_REMOVE_FRIEND = "api/friend/remove";
	private const string API_SEARCH_FRIEND = "api/friend/search";
	private const string API_SYNC_FRIEND = "api/friend/syncfriend";
	
	// Deck
	private const string API_REQUEST_ATTACK_FRIEND = "api/arena/get_deck";
	private const string API_FRIEND_DECK = "api/friend/visit";
	
	// Extend friend interact
	private const string API_SEND_HONOR = "api/friend/send_honor";
	private const string API_FRIEND_HERO_LIST = "api/friend/view_heroes";
	private const string API_FRIEND_HERO_DETAIL = "api/friend/view_hero_detail";
	private const string API_SUGGEST_FRIEND = "api/friend/recommend";
	
	// Raidboss
	private const string API_SEND_RAID_BOSS = "api/raid/found_stage";
	private const string API_SEND_RAID_BOSS_DAM  = "api/raid/damaged";
	private const string API_GET_RAID_BOSS = "api/raid/update";
	private const string API_GET_RAID_REWARD_RECEIVED = "api/raid/received_reward";

	// Shop
	private const string API_GET_SHOP_BOUGHT_TIMES = "api/shop/all_bought_times";
	/// <summary>
	/// Public, unlike the other paths, so code outside this class can reference the raw relative
	/// path as well as use GetApiVerifyIos.
	/// </summary>
	public const string VERIFY_PURCHASE_IOS = "api/purchase/verifypurchaseios";
	
	/// <summary>
	/// Carries its own {0} slot for the page id. The slot survives GetApiUrl because the path is
	/// passed in as a format argument, not as part of the format string.
	/// </summary>
	private const string API_VIEW_PAGE = "web/page/get?pageId={0}";
	
	/// <summary>
	/// Domain and path are joined by exactly one slash, which is why none of the paths above starts
	/// with a slash. For example, api/user/login is appended to API_DOMAIN after a single slash.
	/// </summary>
	private const string API_FORMAT = "{0}/{1}";
	/// <summary>
	/// Every resource gets the same query suffix. For example, path ui/icon.png becomes the domain,
	/// then /resource/ui/icon.png?v=appresource.
	/// </summary>
	private const string API_RESOURCE_FORMAT = "{0}/resource/{1}?v=appresource";

	#region Url

	/// <summary>
	/// Every endpoint getter routes through here, so changing API_DOMAIN or API_FORMAT moves all
	/// API calls at once.
	/// </summary>
	private static string GetApiUrl(string api)
	{
		return string.Format(API_FORMAT, API_DOMAIN, api);
	}

	/// <summary>
	/// Each getter below only pairs one endpoint constant with GetApiUrl. Getter names do not
	/// always match the path: GetApiFriendRequest returns the friend invite path, and
	/// GetApiAttackFriend returns the arena get_deck path.
	/// </summary>
	public static string GetApiSyncServerData()
	{
		return GetApiUrl(API_SYNC_SERVER_DATA);
	}

	public static string GetApiRegister()
	{
		return GetApiUrl(API_REGISTER);
	}

	public static string GetApiCheckArenaReward()
	{
		return GetApiUrl(API_CHECK_ARENA_REWARD);
	}

	public static string GetApiGetArenaReward()
	{
		return GetApiUrl(API_GET_ARENA_REWARD);
	}

	public static string GetApiArenaRanking()
	{
		return GetApiUrl(API_GET_ARENA_RANKING);
	}

	public static string GetApiArenaOpponent()
	{
		return GetApiUrl(API_GET_ARENA_OPPONENT);
	}

	public static string GetApiUserInfoCommon()
	{
		return GetApiUrl(API_GET_USER_INFO_COMMON);
	}

	public static string GetApiArenaResult()
	{
		return GetApiUrl(API_GET_ARENA_RESULT);
	}

	public static string GetApiGetReplays()
	{
		return GetApiUrl(API_GET_REPLAYS);
	}

	public static string GetApiLogin()
	{
		return GetApiUrl(API_LOGIN);
	}

	public static string GetApiSyncMasterData()
	{
		return GetApiUrl(API_SYNC_MASTER_DATA);
	}

	public static string GetApiSyncResource()
	{
		return GetApiUrl(API_SYNC_RESOURCE);
	}

	public static string GetApiGetTime()
	{
		return GetApiUrl(API_GET_TIME);
	}

	/// <summary>
	/// A null or empty override, including an empty resourceDomain from the setting response, falls
	/// back to RESOURCE_DOMAIN.
	/// </summary>
	public static string GetResourceUrl(string resourcePath)
	{
		string resourceDomain = string.IsNullOrEmpty(_resourceDomain) ? RESOURCE_DOMAIN : _resourceDomain;
        return string.Format(API_RESOURCE_FORMAT, resourceDomain, resourcePath);
	}

	/// <summary>
	/// Always uses the fixed master-data domain; SetResourceDomain has no effect here.
	/// </summary>
	public static string GetMasterDataUrl(string path)
	{
		return string.Format(MASTER_DATA_DOMAIN, path);
	}

	public static string GetApiUploadUserData()
	{
		return GetApiUrl(API_UPLOAD_USER_DATA);
	}

	public static string GetApiDownloadUserData()
	{
		return GetApiUrl(API_DOWNLOAD_USER_DATA);
	}

	public static string GetApiFriendRequest()
	{
		return GetApiUrl(API_REQUEST_ADD_FRIEND);
	}

	public static string GetApiConfirmFriend()
	{
		return GetApiUrl(API_RESPONSE_ADD_FRIEND);
	}

	public static string GetApiRemoveFriend()
	{
		return GetApiUrl(API_REMOVE_FRIEND);
	}

	public static string GetApiSearchFriend()
	{
		return GetApiUrl(API_SEARCH_FRIEND);
	}

	public static string GetApiSyncFriend()
	{
		return GetApiUrl(API_SYNC_FRIEND);
	}

	public static string GetApiAttackFriend()
	{
		return GetApiUrl(API_REQUEST_ATTACK_FRIEND);
	}

	public static string GetApiFriendDeck()
	{
		return GetApiUrl(API_FRIEND_DECK);
	}

	public static string GetApiSendHonor()
	{
		return GetApiUrl(API_SEND_HONOR);
	}

	public static string GetApiFriendHeroList()
	{
		return GetApiUrl(API_FRIEND_HERO_LIST);
	}

	public static string GetApiFriendHeroDetail()
	{
		return GetApiUrl(API_FRIEND_HERO_DETAIL);
	}
	
	public static string GetApiSuggestFriend()
	{
		return GetApiUrl(API_SUGGEST_FRIEND);
	}

	public static string GetApiSendRaidBoss()
	{
		return GetApiUrl(API_SEND_RAID_BOSS);
	}

	public static string GetApiSendRaidBossDam()
	{
		return GetApiUrl(API_SEND_RAID_BOSS_DAM);
	}

	public static string GetApiGetRaidBos()
	{
		return GetApiUrl(API_GET_RAID_BOSS);
	}

	public static string GetApiSendRaidRewardReceived()
	{
		return GetApiUrl(API_GET_RAID_REWARD_RECEIVED);
	}

	public static string GetApiShopBoughtTimes()
	{
		return GetApiUrl(API_GET_SHOP_BOUGHT_TIMES);
	}

	/// <summary>
	/// Goes through GetApiUrl like the private endpoints, even though its path constant is public.
	/// </summary>
	public static string GetApiVerifyIos()
	{
		return GetApiUrl(VERIFY_PURCHASE_IOS);
	}
	
	public static string GetApiStartUp()	
	{
		return GetApiUrl(API_START_UP);
	}

	public static string GetApiGetSetting()
	{
		return GetApiUrl(API_GET_SETTING);
	}

	/// <summary>
	/// The inner call yields the API domain plus web/page/get?pageId={0}, and the outer Format
	/// fills in the id. For example, pageId 42 ends the URL with pageId=42.
	/// </summary>
	public static string GetApiViewPage(long pageId)
	{
		return string.Format(GetApiUrl(API_VIEW_PAGE), pageId);
	}
	#endregion
	
	/// <summary>
	/// Null until SetResourceDomain is called. Being static, one value is shared by every caller
	/// until it is set again.
	/// </summary>
	private static string _resourceDomain;
	/// <summary>
	/// GetSettingResponse passes the server's resourceDomain here. Passing null or empty makes
	/// GetResourceUrl return to the built-in default.
	/// </summary>
	public static void SetResourceDomain(string resourceDomain)
	{
		_resourceDomain = resourceDomain;
	}
}
