/*
 * Runs an in-game developer panel in which entries of a name-to-action table become buttons,
 * filtered by a search string that is saved and reapplied each time the panel opens. A run-code
 * box can also call any public method of this component by name, with space-separated arguments
 * converted by TypeDescriptor. Actions publish uFrame commands to open screens and popups, send
 * server cheat requests, change BattleManager settings or rewrite local data. Many of them end by
 * calling OnClickCheatButton, which flips the open flag and so hides the panel after use. Start
 * must run before searching makes sense, because it builds the table and then creates the buttons
 * one per frame in key order. Shared state lives in instance fields (the open flag, the toggle
 * flags, the log text and the button registry) and in the static Instance set by Awake.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using uFrame.MVVM;
using UnityEngine.SceneManagement;
using System.Reflection;
using System.Linq;
using System.ComponentModel;
using DG.Tweening;
using System.IO;
using System.Text;
using Assets.Ayakashi2.Scripts.ViewBattle;
using Pathfinding.Serialization.JsonFx;

public partial class Cheater : MonoBehaviour
{
	/// <summary>
	/// Tab-separated export that ReloadLocalize downloads and passes to Localize.ReloadByString, so
	/// changing it changes where localization text is reloaded from.
	/// </summary>
	public const string UrlLocalize = "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/export?format=tsv&id=SPREADSHEET_ID&gid=0";

	/// <summary>
	/// Evaluated once, when the class is first initialized, so the draggable box keeps the size
	/// taken from the screen width at that moment; a 1080-pixel-wide screen gives 108, and later
	/// resolution changes do not resize it.
	/// </summary>
	static int boxSize = Screen.width / 10;

	/// <summary>
	/// Set in Awake, so whichever Cheater woke last is the one the static AddLogDebug and
	/// ClearLogDebug helpers write to; it is null until some Awake has run.
	/// </summary>
	private static Cheater _instance;

	public static Cheater Instance
	{
		get{ return _instance; }
	}

	private void Awake ()
	{
		_instance = this;
	}

	public Fly MyFly;
	/// <summary>
	/// Button registry keyed by display name. RegisterCheaterAction adds to it and refuses names
	/// already present, and RunSearch walks it to show or hide each button.
	/// </summary>
	private readonly Dictionary<string, GameObject> _allCheatObjects = new Dictionary<string, GameObject>();
	//Menu
	[Header("PREFABS")]
	public Toggle ButtonToggle;
	public GameObject PanelCheat;
	public GameObject LogContaniner;
	public Text LogText;
	public ScrollRect LogTextScroll;

	public GameObject ButtonPrefabs;
	public GameObject ButtonPrefabsParent;
	public GameObject CheatHeroLevelAndStar;
	public GameObject HeroLevelStarPrefab;
	public GameObject HeroLevelStarParent;
	public GameObject HeroIconFromBattlePrefab;
	public GameObject HeroIconPanelLeft;
	public GameObject HeroIconPanelRight;
	public GameObject HeroIconStatPanel;
	public GameObject HeroConfig;
	public GameObject EquipConfig;
	public GameObject MaterialConfigPanel;
	public GameObject Audio;
	public ErrorAlertCheater AlertCheater;
	//Search
	[Header("Search")]
	public Button BtnSearch;
	public InputField InputSearch;
	public Transform BookMarkParent;
	public GameObject PrefabBookMark;
	//Run Code
	[Header("RunCode")]
	public Toggle TogRunCode;
	public GameObject PanelRunCode;
	public InputField InputRunCode;
	//Backup/Restore
	[Header("Backup/Restore")]
    public BackupRestoreView BackupRestoreView;


	//For Change Hero Config
	[Header("For Hero Config")]
	public CheatHeroConfig CheatHeroConfig;
	//For Change Equip Config
	[Header("For Equip Config")]
	public CheatEquipConfig CheatEquipConfig;
	//For Change Material Config
	[Header("For Material Config")]
	public CheatMaterialConfig CheatMaterialConfig;

	[Header("For Shop Info")]
	public CheatShopConfig CheatShopConfig;

	[Header("Prompter")]
	public Prompter Prompter;

	[Header("Scroll Text")]
	public ScrollText ScrollText;


	/// <summary>
	/// Backed by PlayerPrefs, so the filter text survives restarts and is reapplied whenever
	/// OnClickCheatButton opens the panel; an empty string means no filter.
	/// </summary>
	private string LastSearch
	{
		get { return PlayerPrefs.GetString("CheaterLastSearch", string.Empty); }
		set { PlayerPrefs.SetString("CheaterLastSearch", value); }
	}


	/// <summary>
	/// Write-only: setting it only updates the label text, and it does nothing when txtStoryId is
	/// not assigned.
	/// </summary>
	public string StoryId {
		set {
			if (txtStoryId != null) {
				txtStoryId.text = "StoryId: " + value;
			}
		}
	}
	
	#region cheat login google

	[ContextMenu("Cheat Login Google")]
	public void LoginGoogle ()
	{
	}


	public void LoginGoogleDone (string token)
	{
	}

	public void LoginGoogleFail (string message)
	{
	}

	#endregion

	#region cheater action

	/// <summary>
	/// Prompts for a floor and clears the tower stages before it. The master tower is read here
	/// only to range-check the input; WaitFinishTower reads it again itself.
	/// </summary>
	public void FinishTower ()
	{
		MasterCastleTower master = Service<TowerService>.Instance.GetMasterCastleTower ();
		// Prompter hands back the field values as strings keyed by label. Text that is not an
		// integer is ignored silently, and values outside 0 to Stages.Count - 1 are logged and
		// rejected, so with ten stages the valid floors are 0 to 9.
		Prompter.ShowAndReset ("Tower To Finish")
			.AddField ("Floor", 1)
			.CallbackOk = (Dictionary<string, string> dict) => {
			int floorIndex = 0;
			if (int.TryParse (dict ["Floor"], out floorIndex)) {
				if (floorIndex < 0 || floorIndex >= master.Stages.Count) {
					Debug.Log ("wrong param");
					return;    
				}
				StartCoroutine (WaitFinishTower (floorIndex));
			}
		};
	}

	/// <summary>
	/// Clears stages in order up to, but not including, floorIndex: floor 3 walks stage indices 0,
	/// 1 and 2, while floor 0 only opens and closes the waiting popup.
	/// </summary>
	IEnumerator WaitFinishTower (int floorIndex)
	{
		Publish (new OpenWaitingPopupCommand ());
		MasterCastleTower master = Service<TowerService>.Instance.GetMasterCastleTower ();
		UserTowerStage us;
		for (int i = 0; i < floorIndex; i++) {
			long masterStageId = master.Stages [i];
			// Stages already cleared are skipped with no delay, so only uncleared stages cost time
			// in this loop.
			us = Service<TowerService>.Instance.GetOrCreateUserTowerStage (masterStageId);
			if (!us.IsClear) {
				StartTowerRequest request1 = new StartTowerRequest ();
				var stage = DataService<long, MasterData>.Instance.GetOne<MasterCastleTower> ().Stages;
				request1.masterStageId = masterStageId;
				request1.isTutorial = Service<TutorialService>.Instance.IsRunningTutorial (TutorialDefine.CastleTower);
				// The finish request is sent only from the start request's success callback, so a
				// failed start leaves that stage as it was while the loop moves on to the next
				// one.
				request1.Request (()=>{

					// Fetched again inside the callback so that the finish request carries the id
					// of the user stage as it stands after the start succeeded, rather than the
					// record read before the request.
					us = Service<TowerService>.Instance.GetOrCreateUserTowerStage (masterStageId);
					FinishTowerRequest request = new FinishTowerRequest () {
						userTowerStageId = us.Id,
						masterStageId = masterStageId,
						success = true,
						summonFriendHelper = false
					};
					request.Request (() => {
						return;
					});
				}, null);
				// The loop waits a fixed 0.6 seconds per uncleared stage instead of waiting for
				// responses, so requests for consecutive stages can overlap when the server
				// answers more slowly than that.
				yield return new WaitForSeconds (0.6f);
			}
		}

		Publish (new CloseWaitingPopupCommand ());
	}

	/// <summary>
	/// Draggable position box: isShowPosition switches drawing on and off, rect is the box's
	/// rectangle, and lastTouchPosition starts far negative so that the first press inside the box
	/// only records where the pointer is.
	/// </summary>
	private bool isShowPosition;
	Rect rect = new Rect (0,0,boxSize,boxSize);
	Vector2 lastTouchPosition = new Vector2(-1000, -1000);
	void OnGUI()
	{
		if (isShowPosition) {
			
			// Labels the box with its centre point; with the box at 0,0 and boxSize 108 the label
			// reads 54:54.
			string position = (rect.x + boxSize / 2) + ":" + (rect.y + boxSize / 2);
			GUI.Box (rect, position);
		}
	}
	void Update()
	{
		// The box moves only while the left button is held and the pointer is inside it. The first
		// frame records the pointer, and each later frame shifts rect by the pointer's movement
		// since the previous frame.
		if (Input.GetMouseButton (0)) {
			Vector2 MPos = Input.mousePosition;
			if (rect.x <= MPos.x && rect.x + boxSize >= MPos.x && rect.y <= MPos.y && rect.y + boxSize >= MPos.y) {
				// A positive x means a previous position was recorded; the -1000 starting value
				// fails this test, so the first frame never moves the box.
				if (lastTouchPosition.x > 0) {
					Vector2 moveDistance = MPos - lastTouchPosition;
					rect.position = rect.position + moveDistance;
					lastTouchPosition = MPos;
				}
				else
				{
					lastTouchPosition = MPos;
				}
			}
		}
	}
	/// <summary>
	/// Reads Name through a null reference, so every call throws a NullReferenceException.
	/// </summary>
	public void Exception()
	{
		MasterHero a = null;
		Debug.Log(a.Name);
	}

	/// <summary>
	/// Looks up the system loading popup by its instantiated name and keeps the reference for later
	/// calls. If it is not found, nothing changes and the cheat panel stays as it was.
	/// </summary>
	public void ToggleBlack()
	{
		if (loadingGameObject == null) {
			loadingGameObject = GameObject.Find("LoadingPopupSystem(Clone)");
		}
		if (loadingGameObject != null) {
			_isToggleBlack = !_isToggleBlack;
			loadingGameObject.SetActive(_isToggleBlack);

			// Set to true on every successful toggle, whether the popup is being shown or hidden.
			CheatFreeze = true;

			Debug.LogError("_isToggleBlack "+_isToggleBlack);
			OnClickCheatButton();
		}
	}
	private void ShowPosition()
	{
		isShowPosition = !isShowPosition;
	}
	/// <summary>
	/// Builds the action table and the bookmark buttons. The cheat buttons themselves appear over
	/// the following frames, because WaitCreateButtons adds one per frame.
	/// </summary>
	public void Start ()
	{
		RegisterAllCheaterAction ();
		RegisterAllBookMarkds ();
		txtVersion.text = string.Empty;
	}

	#endregion

	#region Search

	/// <summary>
	/// Handles queries of the form db.Table.Id and db.Table. The first part is not checked here
	/// beyond the caller's prefix test, the second part names the table and the third, if present,
	/// is an id.
	/// </summary>
	public void GetDb (string s)
	{
		string[] split = s.Split ('.');
		// A lone word such as "db" has no table part, so it only raises a syntax alert and leaves
		// the panel as it was.
		if (split.Length < 2) {
			Publish (new OpenAlertPopupCommand () {
				Content = "Syntax Error !!!"
			});
			return;
		}

		string tableName = split [1];
		string content = string.Empty;
		// "db.Hero.5" takes this branch with table Hero and id 5 and shows the GetMasterData
		// result. Four or more parts match neither branch and open the popup with an empty body.
		if (split.Length == 3) {
			string id = split [2];
			content = GetMasterData (tableName, id);				
		} else if (split.Length == 2) {
			// Every value returned for the table is appended and followed by a blank line, so
			// records are separated in the popup body.
			Dictionary<string, string> all = GetAllUserData (tableName);
			foreach (KeyValuePair<string, string> item in all) {
				content += item.Value + "\n \n";
			}
		}

		Publish (new OpenPopupCommand () {
			ContentType = typeof(ErrorAlertViewModel),
			OnCreatedViewModel = (ViewModel vm) => {
				var alertModel = vm as ErrorAlertViewModel;
				if (alertModel != null) {
					alertModel.Condition = "<color=red>" + s + "</color>\n";
					alertModel.Stacktrace = content;
				}
			}
		});

		// Toggles the panel, which hides it when the query came from the open run-code box.
		OnClickCheatButton ();
	}

	/// <summary>
	/// Lists the names of every method GetAllFunctions returns, in its cached ordinal order. That
	/// is the same set RunCode can call, inherited public MonoBehaviour methods included.
	/// </summary>
	public void Help ()
	{
		List<MethodInfo> listManager = GetAllFunctions ();
		string strNames = listManager.Aggregate (string.Empty, (current, s1) => current + (s1.Name + "\n"));
		Publish (new OpenPopupCommand () {
			ContentType = typeof(ErrorAlertViewModel),
			OnCreatedViewModel = (ViewModel vm) => {
				var alertModel = vm as ErrorAlertViewModel;
				if (alertModel != null) {
					alertModel.Condition = "<color=red>All Functions</color>\n";
					alertModel.Stacktrace = strNames;
				}
			}
		});
		OnClickCheatButton ();
	}

	public void ProcessNotCompletePurchase ()
	{
		IAPManager.Instance.ProcessPendingPurchase ();
	}

	#region Run code

	/// <summary>
	/// Mirrors the toggle's state onto the run-code panel, showing it while the toggle is on.
	/// </summary>
	public void OnTogRunCodeChange ()
	{
		PanelRunCode.SetActive (TogRunCode.isOn);
	}

	public void OnRunCode ()
	{
		RunCode (InputRunCode.text);
	}

	/// <summary>
	/// Runs one typed command: a db. prefix goes to GetDb, and anything else is treated as a method
	/// name followed by arguments.
	/// </summary>
	public void RunCode (string s)
	{
		// Lower-casing before the prefix test lets both "DB.Hero" and "db.Hero" reach GetDb.
		if (s.ToLower ().StartsWith ("db.")) {
			GetDb (s);
			return;
		}
			
		try {
			// Tokens are split on single spaces, so an argument cannot contain a space, and a
			// double space yields an empty token that is then converted as an argument.
			string[] split = s.Split (' ');
			string methodName = string.Empty;
			if (split.Length >= 1) {
				methodName = split [0];
			}
			List<MethodInfo> listManager = GetAllFunctions ();
			// Matching ignores case and takes the first hit in the sorted list, so when a name is
			// overloaded only one of its overloads can be reached this way.
			var findByName = listManager.FirstOrDefault (x => x.Name.ToLower ().Equals (methodName.ToLower ()));
			if (findByName != null) {
				List<object> arg = new List<object> ();
				string[] secondParts = new string[0];
				if (split.Length >= 2) {
					secondParts = split.SubArray (1, split.Length - 1);
				}
				ParameterInfo[] parInfo = findByName.GetParameters ();

				// Tokens are converted to the declared parameter types in order, and extra tokens
				// are ignored; for "AddHero 5" the text 5 becomes the int 5. Too few tokens leaves
				// Invoke short of arguments, which throws and ends in the catch below.
				for (int i = 0; i < secondParts.Length & i < parInfo.Length; i++) {
					TypeConverter tc = TypeDescriptor.GetConverter (parInfo [i].ParameterType);
					object res = tc.ConvertFromString (secondParts [i]);
					arg.Add (res);
				}

				// Static methods are matched too; Invoke ignores the target for them.
				findByName.Invoke (this, arg.ToArray ());
			}
		} catch (Exception) {
			Debug.Log ("Parse data failed. Can not run :(");
		}
	}

	/// <summary>
	/// Built on the first call and cached. GetMethods with no binding flags returns public instance
	/// and static methods, including inherited ones, and the ordinal sort puts uppercase initials
	/// before lowercase ones.
	/// </summary>
	public List<MethodInfo> GetAllFunctions ()
	{
		if (_listAllFunctions == null) {
			_listAllFunctions = new List<MethodInfo> ();
			var list = GetType ().GetMethods ();
			foreach (var methodInfo in list) {
				_listAllFunctions.Add (methodInfo);
			}
			_listAllFunctions.Sort ((s1, s2) => string.Compare (s1.Name, s2.Name, StringComparison.Ordinal));
		}
		return _listAllFunctions;
	}


    #endregion
		
	/// <summary>
	/// Lazy cache for GetAllFunctions; it stays null until the first call.
	/// </summary>
	List<MethodInfo> _listAllFunctions;

	#region Run Cheat

	/// <summary>
	/// Only sets the search text; filtering happens when OnChangeInputSearch runs.
	/// </summary>
	public void BookmarkClicked (string key)
	{
		InputSearch.text = key;
	}

	/// <summary>
	/// Saves the trimmed query before filtering, so the next time the panel opens it restores the
	/// same filter.
	/// </summary>
	public void OnChangeInputSearch ()
	{
		var str = InputSearch.text.Trim ();
		LastSearch = str;
		RunSearch (str);
	}

	/// <summary>
	/// Shows or hides every registered button according to the query, comparing both sides in lower
	/// case.
	/// </summary>
	void RunSearch (string text)
	{
		// An empty query makes every registered button visible again.
		if (string.IsNullOrEmpty (text)) {
			foreach (var pair in _allCheatObjects) {
				if (pair.Value != null) {
					pair.Value.SetActive (true);
				}
			}
			return;
		}

		string lower = text.Trim ().ToLower ();
		string[] split2 = lower.Split (' ');
		// A single word shows a button when its name contains the query or the query contains the
		// name, so "gcx" still shows the GC button.
		if (split2.Length <= 1) {
			foreach (var pair in _allCheatObjects) {
				string compare = pair.Key.ToLower ();
				bool active = compare.Contains (lower) || lower.Contains (compare);
				pair.Value.SetActive (active);
			}
		} else {
			// With several words, every word must occur somewhere in the name, in any order, so
			// "win battle" shows "Battle Win" but "win arena" does not.
			foreach (var pair in _allCheatObjects) {
				string compare = pair.Key.ToLower ();
				int countContains = split2.Count (s => compare.Contains (s.Trim ()));
				bool active = countContains == split2.Length;
				pair.Value.SetActive (active);
			}
		}
	}


	#endregion

	#region menu

	/// <summary>
	/// Dumps every user equip as one JSON text entry in the scroll view, replacing what was shown
	/// before, then toggles the cheat panel.
	/// </summary>
	public void ShowUserEquip ()
	{
		List<UserEquip> data = DataService<long, UserData>.Instance.GetAll<UserEquip> ();  
		ScrollText.Open ();
		ScrollText.Clear ();

		foreach (var item in data) {
			ScrollText.AddText (JsonWriter.Serialize (item));
		}        

		OnClickCheatButton ();
	}
	#endregion

	#region Reconnect

	/// <summary>
	/// Ends any open transaction and closes the shared connection. An exception from either call is
	/// swallowed, so calling it on a connection that is already closed has no visible effect.
	/// </summary>
	public static void CloseDB ()
	{
		try {
			connection.EndTransaction ();
			connection.Close ();
		} catch (Exception) {
		}
	}

	public static void DropTable (string tableName)
	{
		connection.DropTableIfExist (tableName);
	}

	/// <summary>
	/// Drops before creating, so a table that already existed comes back empty.
	/// </summary>
	public static void CreateTable (string tableName)
	{
		connection.DropTableIfExist (tableName);
		connection.CreateTableIfNotExist (tableName);
	}

	public static void InsertData (string tableName, string id, string value)
	{
		connection.Insert (tableName, id, value);
	}

 
	#endregion
	#endregion

	#region Register cheat action

	/// <summary>
	/// Creates one quick-filter button per title; clicking one puts its title into the search box.
	/// </summary>
	void RegisterAllBookMarkds ()
	{
		List<string> strTitles = new List<string> { "Hero", "Equip", "Money", "Info", "All", "Tutorial" };

		for (int i = 0; i < strTitles.Count; i++) {
			string key = strTitles [i];
			GameObject button = Instantiate (PrefabBookMark);
			button.transform.SetParent (BookMarkParent);
			button.transform.localPosition = Vector3.zero;
			button.transform.localScale = Vector3.one;
			Text label = button.GetComponentInChildren<Text> ();
			Button btn = button.GetComponentInChildren<Button> ();
			label.text = key;
			// key is declared inside the loop body, so each listener captures its own title rather
			// than the last one.
			btn.onClick.AddListener (() => {
				InputSearch.text = key;
			});
		}
	}

	/// <summary>
	/// Uses the delegate's method name as the label; a delegate for GachaTutorial gets the button
	/// "GachaTutorial".
	/// </summary>
	void AddCheat (Dictionary<string, Action> dict, Action action)
	{
		AddCheat (dict, action.Method.Name, action);
	}

	/// <summary>
	/// Wraps the action so the panel toggles before the action runs. Dictionary.Add throws
	/// ArgumentException if the label is already in the table.
	/// </summary>
	void AddCheat (Dictionary<string, Action> dict, string text, Action action)
	{
		dict.Add (text, () => {
			OnClickCheatButton ();
			action ();
		});
	}

	/// <summary>
	/// Closes the system loading popup two seconds after the Loading entry opened it.
	/// </summary>
	IEnumerator AutoStop ()
	{
		yield return new WaitForSeconds (2);
		Publish (new ClosePopupCommand (){ ContentType = typeof(LoadingPopupSystemViewModel) });
	}

	/// <summary>
	/// The initializer and the AddCheat calls below fill one dictionary, so every label across both
	/// must be unique or building the table throws before any button exists. Entries in the
	/// initializer run exactly as written, and only some of them toggle the panel themselves;
	/// entries added through AddCheat always toggle it first.
	/// </summary>
	void RegisterAllCheaterAction ()
	{
		
		Dictionary<string, Action> dict = new Dictionary<string, Action>
        {
		    // DEV
		    {"AALog Transparent", ShowAllLogTransparent},
			{"AALog Simple", ShowAllLogSimple},
			{"AALog Condition", ShowAllLogCondition},
		    {"Add Dungeon Point", AddDungeonPoint},
		    {"Add Material", AddMaterial},
			{"Add 5 Hero", () => AddHero (5)},
		    {"Add 8 Hero Random", () => AddRandomHero (8)},
			{"Add Hero Config", AddHeroWithConfig},
			{"Add Equips", () => AddEquips (10)},

			{"Battle Save Power", BattleSavePower},
			{"Battle Not Save Power", BattleNotSavePower},
			{"Battle Replay", GoToBattleReplay},


		    {"Backup DB", BackupDb},
		    {"New Day", CheatNewDay},
			{"Check Font Arial", CheckFontArial},
			{"Clear DB", ClearDbs},
			{"Close Popup", OnClickClosePopup},
			{"Close Connect Battle", () => { Service<BattleRealtimeClient>.Instance.SendCloseConnectBattle(); }},


		    {"Do not Click", OnDoNotClick},
			{"News", News},
			{"Help Menu", HelpMenu},
		    {"Help", Help},
			{"Process Verified Purchase", ProcessNotCompletePurchase},
		    {"Hero Deck Manager", OnOpenHeroDeckManager},
		    {"Sync Time", SyncTime},

		    {"Open TimeManager", OpenTime},
            {"Show Login Reward", ShowLoginReward},
            {"Show Hide Fly", ShowHideFly},
            {"LoadAsset Scene", GoToLoadAssetScene},
		    {"Material List", MaterialList},
		    {"Material RankUpNewSkin", MaterialRankUp},
		    {"Open Passbonus Buy", OpenPassBonusBuy},
		    {"Open Passbonus Reward", OpenPassBonusReward},
		    {"Open Loading", OpenLoading},
		    {"Close Loading", CloseLoading},

		    {"Popup Enemies Review", OnClickOpenPopupEnemiesReview},
		    {"Popup Heroes Review", OnClickOpenPopupHeroesReview},
		    {"Raise Raid Boss", RaiseEventRaidBoss},
		    {"Kill Raid Boss", KillRaidBoss},
		    {"Restore DB", RestoreDb},
		    {"Reload Localize", ReloadLocalize},
		    {"Add All Ticket", AddAllTicket},
		    {"Show Ticket", ShowTicket},
		    {"Show conversation test", OnShowConversationTest},
		    {"Open Shop", () => OpenShop (ShopTabType.Ruby)},
		    {"Show Hero Stat Battle", OpenCheatShowHeroStatBattle},
		    {"Show User Equip", ShowUserEquip},
			{"Shop Info", ShowShopInfo},

		    {"Switch Language", SwitchLanguage},
		    {"Open Review", OpenReview},
		    {"Close Review", CloseReview},
		    {"Test Send Close Msg", TestSendCloseMsg},
		    {"User Info", ShowUserInfo},

			{"Open PopUP UserLevelUp", UserLevelUp},
			{"Open PopUP ClearQuest", ClearQuest},
            {"Skip Tutorial", SkipTutorial},
		    {"Battle Win", BattleWin},
		    {"Battle Draw", BattleDraw},
		    {"Battle Lose", BattleLose},
            {"Camera Pan", CameraPan},
            {"Toggle Anim Bg", OnToggleAnimBg},
            {"Test Seed", TestSeed},
            {"Close All Layer", CloseAllLayer},
            {"GC", GC},
            {"Sell All Equip" , SellAllEquip},
            {"Sell All Hero" , SellAllHero},
			{"Close Cheater", CloseCheater},
            {"Add All Hero Max Rarity", AddFullHeroMaxRarity},
            {"Toggle Panel Skill", TogglePanelSkill},
            {"Toggle Fog", ToggleFog},

            {"Reset All Conversation", ResetAllConversation},

            {"Cheat Buy Pass Bonus", CheatBuyPassBonus0},
            {"Reset Rate App Status", ResetRateAppStatus},
            {"Cheat Unlock All Documentary", CheatUnlockAllDocumentary},
            {"Open popup retry", OpenPopupRetry},
            {"Open popup waiting", OpenPopupWaiting},
            {"Finish Tower",FinishTower},
            {"Position",ShowPosition},
            {"Exception",Exception},
		    {"Toggle Black",ToggleBlack},
		    {"Notify",()=> { Service<NotificationService>.Instance.PushNotification(); }},
		    {"Check Material",()=> { var rewards = QuantityData.Current(); var compareRewards = QuantityData.Current(); var different = QuantityData.Compare(rewards, compareRewards); ShowRewardRecieve(different.ToRewards()); }},

			{"Add Mail",()=>{
					// Creates 200 mails from the first drop reward of one mission master, passing
					// the loop counter with each call.
					MasterMission masterMission = DataService<long, MasterData>.Instance.Get<MasterMission>(210);
					MasterReward masterReward = masterMission.DropRewards[0];
					for (int i = 0; i < 200; i++) {
						Service<MailService>.Instance.CreateMailByReward(i, masterReward, MailSenderType.Arena, "Loc Test");
					}
				}
			},
			{"Loading",()=>{ 
					// IgnoreTransition opens the popup without its transition, and AutoStop closes
					// it again two seconds later.
					Publish (new OpenPopupCommand {
						ContentType = typeof (LoadingPopupSystemViewModel),
						IgnoreTransition = true
					});
					StartCoroutine(AutoStop());
				}
			},
			{"GetQuestItemNewbieIndex",()=>{ Debug.Log(Service<QuestService>.Instance.GetQuestItemNewbieIndex(14, 190));}},

			{"Clear Chapter",()=>{
					// Asks the server to finish whatever chapter and difficulty the chapter
					// service currently holds, and logs on success.
					CheatFinishChapterRequest request = new CheatFinishChapterRequest
					{
						MasterChapterId = Service<UserChapterService>.Instance.ChapterId,
						Difficulty = Service<UserChapterService>.Instance.DifficultyType,
					};
					request.Request(()=>{
						Debug.Log("success! ");
					},null);
				}
			},

			{"Cheat Recieve Material",()=>{
					// Adds 10 of material 1 locally through the material service, then shows that
					// material in the item reward popup.
					List<RecieveReward> lst = new List<RecieveReward> ();
					UserMaterial userMaterial1 = Service<MaterialService>.Instance.GetOrCreateUserModel(1);
					Service<MaterialService>.Instance.AddQuantity(userMaterial1, 10, "Cheat Recieve Material");
					lst.Add(new RecieveReward(RewardType.Material, userMaterial1));

					// Open popup
					Publish (new OpenPopupCommand {
						ContentType = typeof(ShowItemRewardViewModel),
						OnCreatedViewModel = (ViewModel viewModelObject) => {
							var popupViewModel = (ShowItemRewardViewModel)viewModelObject;
							popupViewModel.Rewards = lst;
							popupViewModel.RewardType = RewardType.Material;
						}
					});
				}
			},

			// Check Item Package of Summon Ticket
			{"Check MasterItemPackage",()=>{
					// Runs the weighted package draw 100 times; each drawn result is computed and
					// then discarded without logging.
					for(int j=0;j<100;j++){
                        MasterSummonTicket currentTicket = DataService<long, MasterData>.Instance.Get<MasterSummonTicket>(9);
                        if (currentTicket == null)
                        {
                            return;
                        }
                        // Random.Range with ints excludes its upper bound, so rateOpen falls in 0
                        // to 99 and indexes the 100-slot table built below.
                        int rateOpen = UnityEngine.Random.Range(0, 100);
                        int[] rateArray = new int[100];
                        int index = 0;
                        for (int i = 0; i < currentTicket.Packages.Count; i++)
                        {
                            MasterSummonTicketItem curPackage = currentTicket.Packages[i];
                            // Each package fills Rate consecutive slots of rateArray with its own
                            // index, so a package with a higher rate takes a larger share of the
                            // 100 slots.
                            for (int k = index; k < curPackage.Rate + index; k++)
                            {
                                rateArray[k] = i;
                            }
                            index = (int)(curPackage.Rate) - 1;
                        }
                        MasterSummonTicketItem package = currentTicket.Packages[rateArray[rateOpen]];
                        MasterItemPackage stone = DataService<long, MasterData>.Instance.Get<MasterItemPackage>(package.PackageId);
                        
                        RewardType rewardResultType = RewardType.Hero;
                        switch (stone.ItemType)
                        {
                            case GachaResultType.Hero:
                                rewardResultType = RewardType.Hero;
                                break;
                            case GachaResultType.Equip:
                                rewardResultType = RewardType.Equip;
                                break;
                            default:
                                break;
                        }
                        MasterItemPackage.RandomItemResult item = stone.GetRandomResult();
                    }
                }
			},
            {"Battle Open List Pool",()=>{ if(BattleManager.Instance.battle != null && BattleManager.Instance.battle.GetType() == typeof(BattleCampaignView)) {
                        BattleCampaignView view = (BattleCampaignView)BattleManager.Instance.battle;
					    view.OpenListPool();
				    }
				    OnClickCheatButton ();
				}
			},
            {"Battle Close List Pool",()=>{ if(BattleManager.Instance.battle != null && BattleManager.Instance.battle.GetType() == typeof(BattleCampaignView)) {
                        BattleCampaignView view = (BattleCampaignView)BattleManager.Instance.battle;
                        view.CloseListPool();
				    }
				    OnClickCheatButton ();
				}
			},
            {"Battle x1000 damage",()=>{ if(BattleManager.Instance.battleViewModel != null) {
                        // Elsewhere in this table 100 is used for normal damage, so 100000 is the
                        // thousandfold the label names.
                        BattleManager.Instance.battleViewModel.AtkDefault = 100000;
				    }
				    OnClickCheatButton ();
				}
			},
            {"Battle x1 damage",()=>{ if(BattleManager.Instance.battleViewModel != null) {
                        BattleManager.Instance.battleViewModel.AtkDefault = 100;
                    }
				    OnClickCheatButton ();
				}
			},
			{"Battle Off Effect",()=>{ if(BattleManager.Instance.battleViewModel == null) {
                        // This and the three entries after it change BattleManager only while no
                        // battle view model exists, so they set the mode before a battle starts
                        // rather than during one.
                        BattleManager.Instance.IsOffEffect = true;
				    }
				    OnClickCheatButton ();
				}
			},
			{"Battle On Effect",()=>{ if(BattleManager.Instance.battleViewModel == null) {
                        BattleManager.Instance.IsOffEffect = false;
				    }
				    OnClickCheatButton ();
				}
			},
			{"Battle Off Log File",()=>{ if(BattleManager.Instance.battleViewModel == null) {
                        BattleManager.Instance.IsShowLogFile = false;
				    }
				    OnClickCheatButton ();
				}
			},
			{"Battle On Log File",()=>{ if(BattleManager.Instance.battleViewModel == null) {
                        BattleManager.Instance.IsShowLogFile = true;
				    }
				    OnClickCheatButton ();
				}
			},
            {"Show ReviewHeroes", ()=>{
                    Publish (new OpenScreenCommand {
                        ContentType = typeof(ReviewHeroesViewModel)
                    });
                    OnClickCheatButton ();
				}
            },
            {"Ticket Hero", ()=>{
                    Publish (new OpenScreenCommand {
                        ContentType = typeof(HeroChooseTicketListViewModel),
                        BeforeShow = (ViewModel m) => {
                            // Builds ten throwaway heroes with master ids 1 to 100 and rarity
                            // values 4 to 6, since the int Random.Range excludes its upper bound.
                            // The custom list then replaces what the hero box would normally list.
                            HeroChooseTicketListViewModel model = m as HeroChooseTicketListViewModel;
                            List<UserHero> tempHeroes = new List<UserHero>();
                            for (int i = 0; i < 10; i++) {
                                UserHero temp = new UserHero();
                                temp.MasterId = UnityEngine.Random.Range(1, 101);
                                temp.Level = 1;
                                temp.Rarity = (RarityType)Enum.ToObject(typeof(RarityType),UnityEngine.Random.Range(4, 7));
                                tempHeroes.Add(temp);
                            }   
                            model.HeroBox.IsUseCustomList = true;
                            model.isAvatar = false;
                            model.HeroBox.CustomHeroList = tempHeroes;
                        }
                    });
                    OnClickCheatButton ();
				}
			},
            {"Popup Login Reward Event", ()=>{
                    var s = Service<LoginRewardService>.Instance;
                    s.GetTodayEventReward((ok, master, index) =>{
                            if (ok) {
                                bool isReceveVip = true;
                                if(isReceveVip) {
                                     Publish (new OpenPopupCommand {
                                        ContentType = typeof(LoginEventRewardViewModel),
                                        OnCreatedViewModel = (m) => {
                                            LoginEventRewardViewModel model = m as LoginEventRewardViewModel;
                                            model.RewardPackage = master;
                                            var userInfo = Service<UserInfoService>.Instance.UserInfo;
                                            model.curentRewardIndex = index;
                                            model.SelectedRewardItem = model.RewardPackage.Rewards[model.curentRewardIndex];
                                        }
                                    });
                                }
                            }
					},false);
                    OnClickCheatButton ();
				}
			},
            
            {"Ticket Avatar", ()=>{
                    Publish (new OpenScreenCommand {
                        ContentType = typeof(HeroChooseTicketListViewModel),
                        BeforeShow = (ViewModel m) => {
                            HeroChooseTicketListViewModel model = m as HeroChooseTicketListViewModel;
                            List<UserHero> tempHeroes = new List<UserHero>();
                            for (int i = 0; i < 10; i++) {
                                UserHero temp = new UserHero();
                                temp.MasterId = UnityEngine.Random.Range(1, 101);
                                // Range(0, 2) gives 0 or 1, so about half the heroes try for a
                                // skin: a random skin from their own list, otherwise the skin for
                                // a random rarity 4 to 6, otherwise none, which is id 0.
                                bool isHeroSkin = UnityEngine.Random.Range(0, 2) > 0;
                                long heroSkinId = 0;
                                if (isHeroSkin) {
                                    List<MasterHeroSkin> listHeroSkin = temp.MasterHero.MasterHeroSkins;
                                    if(listHeroSkin.Count > 0){
                                        // Get skin from list
                                        heroSkinId = listHeroSkin[UnityEngine.Random.Range(0,listHeroSkin.Count)].Id;
                                    }else{
                                        MasterHeroSkin masterHeroSkin = temp.MasterHero.GetHeroSkinByRarity((RarityType)Enum.ToObject(typeof(RarityType),UnityEngine.Random.Range(4, 7)));
                                        if(masterHeroSkin != null){
                                            heroSkinId = masterHeroSkin.Id;
                                        }
                                    }
                                }
                                temp.CurrentSkinId = heroSkinId;
                                temp.Level = 1;
                                temp.Rarity = (RarityType)Enum.ToObject(typeof(RarityType),UnityEngine.Random.Range(4, 7));
                                tempHeroes.Add(temp);
                            }   
                            model.HeroBox.IsUseCustomList = true;
                            model.HeroBox.CustomHeroList = tempHeroes;
                            model.isAvatar = true;
                        }
                    });
                    OnClickCheatButton ();
				}
			},
            {"Ticket Equip", ()=>{
                    // Five equips with random masters and random properties are built as view
                    // models before the screen opens, and BeforeShow hands the list to the
                    // screen's model.
                    List<EquipChooseTicketInListViewModel> tempData = new List<EquipChooseTicketInListViewModel>();
                        List<MasterEquip> lstMasterEquipment = Service<EquipService>.Instance.GetAllMasterEquips(); 
                    for (int i = 0; i < 5; i++) {
                        
                            EquipChooseTicketInListViewModel tempEquipment = uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<EquipChooseTicketInListViewModel>();
                            UserEquip equip1 = new UserEquip ();
                            equip1.MasterId = lstMasterEquipment [UnityEngine.Random.Range (0, lstMasterEquipment.Count)].Id;
                            Service<EquipService>.Instance.ChooseRandomProperties (equip1);
                            tempEquipment.UserEquip = equip1;
                            tempData.Add(tempEquipment);
                    }
                    Publish (new OpenScreenCommand {
                        ContentType = typeof(EquipChooseTicketListViewModel),
                        BeforeShow = (ViewModel m) => {
                            EquipChooseTicketListViewModel model = m as EquipChooseTicketListViewModel;
                            model.lstEquip = tempData;
                        }
                    });
                    OnClickCheatButton ();
				}
			},
            {"Battle test loop Tick",()=>{ if(BattleManager.Instance.battleViewModel != null) {
                        BattleManager.Instance.battleViewModel.TickInterval = 0;
				    }
				    OnClickCheatButton ();
				}
			},
            {"Battle check stuck",()=>{ if(BattleManager.Instance.battleViewModel != null) {
                        // Starts the on-screen transparent log first, so every line logged below
                        // is also captured there.
                        ShowAllLogTransparent ();
                        Debug.Log ("-------------------------");
                        Debug.Log ("Count: " + BattleManager.Instance.battleViewModel.CallBackNextAction.Count);
                        Debug.Log ("Seed: " + BattleManager.Instance.battleViewModel.Seed);
                        Debug.Log ("IsVerifying: " + BattleManager.Instance.battleViewModel.IsVerifying);
                        Debug.Log ("IsOpenningShowConversation: " + BattleManager.Instance.battleViewModel.IsOpenningConversation);
                        Debug.Log ("Turn Of Team: " + (BattleManager.Instance.battleViewModel.IsTurnTeam1 ? 1 : 2));
                        Debug.Log ("IsFinish: " + BattleManager.Instance.battleViewModel.IsFinishBattle);
                        Debug.Log ("IsRunning: " + BattleManager.Instance.battleViewModel.IsRunning);
                        Debug.Log ("IsOpenningShowConversation: " + BattleManager.Instance.battleViewModel.IsOpenningConversation);
                        Debug.Log ("Flow End Battle: " + BattleManager.Instance.battleViewModel.TestStuckBattle);
                        Debug.Log ("Stuck layer: " + BattleManager.Instance.battleViewModel.TestStuckLayer);
                        Debug.Log ("Stuck result: " + BattleManager.Instance.battleViewModel.TestStuckResult);
                        if(BattleManager.Instance.battleViewModel.SummonLeader!=null)
                        {
                            UserHero hero = BattleManager.Instance.battleViewModel.SummonLeader;
                            Debug.Log ("user hero of helper(master id, level, rarity): " + hero.MasterId + ";" + hero.Level + ";" + hero.Rarity);
                        }
                        Debug.Log ("-------------------------");
                    }
				    OnClickCheatButton ();
				}
			},
            {"Debug Log",()=>{
                    string allLogs = string.Empty;
                    // Joins every log line held by DebugLogCatcher with newlines and shows the
                    // result in the cheat alert.
                    for (int i = 0; i < AutoCreateInstance<DebugLogCatcher>.Instance.Logs.Count; i++) {
                        allLogs += AutoCreateInstance<DebugLogCatcher>.Instance.Logs [i] + "\n";
                    }                    
                    AlertCheater.ShowLog("LogDebug", allLogs, LogType.Log);
				}
			},
            {"Battle Overtime On Server",()=>{ if(BattleManager.Instance.battleViewModel != null) {
                        BattleManager.Instance.battleViewModel.TestOvertime = true;
				    }
				}
			},
            {"Battle Decrease Damage",()=>{ if(BattleManager.Instance.battleViewModel != null) {
                        // After lowering AtkDefault to 5, Rebuild is called on each hero in
                        // AllHeroes.
                        BattleManager.Instance.battleViewModel.AtkDefault = 5;
                        for(int k = 0; k < BattleManager.Instance.battleViewModel.AllHeroes.Count; k++)
                        {
                            HeroBattleViewModel heroBattleViewModel = BattleManager.Instance.battleViewModel.AllHeroes[k];
                            heroBattleViewModel.Rebuild();
                        }
				    }
				}
			},
            {"Battle Default Damage",()=>{ if(BattleManager.Instance.battleViewModel != null) {
                        BattleManager.Instance.battleViewModel.AtkDefault = 100;
				    }
				}
			},
            {"Battle Overtime Arena",()=>{ if(BattleManager.Instance.battleViewModel != null) {
                        // Moves the battle tick counter forward by 9000 in one step.
                        BattleManager.Instance.battleViewModel.Tick += 9000;
				    }
				}
			},
            {"Battle Test Boss 1", ()=>{
                    HeroEnemy boss1 = new HeroEnemy();
                    boss1.MasterId = 999999L;
                    boss1.Level = 1;
                    boss1.Rarity = RarityType.One;
                    BattleManager.Instance.InputBattleReview(boss1, PreviousSceneForReviewWhenGoBattle.SceneHome);
                    BattleManager.Instance.PlayBattleReview();
				    OnClickCheatButton ();
                }
            },
            {"Use Battle Test Resume", ()=>{
                    // Stored in PlayerPrefs, so the choice persists across restarts until the
                    // opposite entry sets it back.
                    PlayerPrefs.SetInt("TestResume", 1);
                }
            },
            {"Don't Use Battle Test Resume", ()=>{
                    PlayerPrefs.SetInt("TestResume", 0);
                }
            },
            {"Battle Test", ()=>{
                    UserHero hero1 = new UserHero();
                    hero1.MasterId = 1;
                    hero1.Level = 30;
                    hero1.Rarity = RarityType.Six;
                    UserHero hero2 = new UserHero();
                    hero2.MasterId = 2;
                    hero2.Level = 30;
                    hero2.Rarity = RarityType.Six;
                    // One level-30 rarity-six hero on each side, both in the basic formation.
                    BattleManager.Instance.InputBattleTest(new List<HeroBase>{hero1}, FormationType.Basic, new List<HeroBase>{hero2}, FormationType.Basic);
                    BattleManager.Instance.PlayBattleTest();
				    OnClickCheatButton ();
                }
            },
            {"Battle Test Arena", ()=>{
                    UserHero hero1 = new UserHero();
                    hero1.MasterId = 1;
                    hero1.Level = 30;
                    hero1.Rarity = RarityType.Six;
                    UserHero hero2 = new UserHero();
                    hero2.MasterId = 7;
                    hero2.Level = 30;
                    hero2.Rarity = RarityType.Six;
                    UserHero hero3 = new UserHero();
                    hero3.MasterId = 88;
                    hero3.Level = 30;
                    hero3.Rarity = RarityType.Six;
                    UserHero hero4 = new UserHero();
                    hero4.MasterId = 6;
                    hero4.Level = 30;
                    hero4.Rarity = RarityType.Six;
                    UserHero hero5 = new UserHero();
                    hero5.MasterId = 85;
                    hero5.Level = 30;
                    hero5.Rarity = RarityType.Six;
                    BattleDetailArena battleDetailArena = new BattleDetailArena();
                    battleDetailArena.Heroes.Add(hero1);
                    battleDetailArena.Heroes.Add(hero2);
                    battleDetailArena.Heroes.Add(hero3);
                    battleDetailArena.Heroes.Add(hero4);
                    battleDetailArena.Heroes.Add(hero5);
                    battleDetailArena.FormationType = FormationType.Basic;
                    battleDetailArena.HeroesEnemy.Add(hero1);
                    battleDetailArena.HeroesEnemy.Add(hero2);
                    battleDetailArena.HeroesEnemy.Add(hero3);
                    battleDetailArena.HeroesEnemy.Add(hero4);
                    battleDetailArena.HeroesEnemy.Add(hero5);
                    battleDetailArena.FormationTypeEnemy = FormationType.Defensive;
                    List<BattleDetailArena> all = new List<BattleDetailArena>();
                    for(int i = 0; i < 100; i++)
                    {
                        // The list holds 100 references to the same BattleDetailArena object, so
                        // anything the balance run changes on it is seen through every entry.
                        all.Add(battleDetailArena);
                    }
                    BattleManager.Instance.PlayBattleTestArenaBalance(all);
				    OnClickCheatButton ();
                }
            },
            {"Battle Test Mission", ()=>{
                    UserHero hero1 = new UserHero();
                    hero1.MasterId = 17;
                    hero1.Level = 10;
                    hero1.Rarity = RarityType.Four;
                    UserHero hero2 = new UserHero();
                    hero2.MasterId = 2;
                    hero2.Level = 20;
                    hero2.Rarity = RarityType.Five;
                    UserHero hero3 = new UserHero();
                    hero3.MasterId = 8;
                    hero3.Level = 17;
                    hero3.Rarity = RarityType.Four;
                    UserHero hero4 = new UserHero();
                    hero4.MasterId = 85;
                    hero4.Level = 13;
                    hero4.Rarity = RarityType.Four;
                    UserHero hero5 = new UserHero();
                    hero5.MasterId = 26;
                    hero5.Level = 30;
                    hero5.Rarity = RarityType.Four;
                    BattleDetailMision battleDetailMission = new BattleDetailMision();
                    MasterMission master = DataService<long, MasterData>.Instance.Get<MasterMission>(70);
                    // Copies the wave ids of one mission, so every run fights the same waves with
                    // the fixed team below.
                    for(int i = 0; i < master.Waves.Count; i++)
                    {
                        WaveItem waveItem = master.Waves[i];
                        battleDetailMission.Waves.Add(waveItem.WaveId);
                    }
                    battleDetailMission.Heroes.Add(hero1);
                    battleDetailMission.Heroes.Add(hero2);
                    battleDetailMission.Heroes.Add(hero3);
                    battleDetailMission.Heroes.Add(hero4);
                    battleDetailMission.Heroes.Add(hero5);
                    battleDetailMission.FormationType = FormationType.Basic;
                    List<BattleDetailMision> all = new List<BattleDetailMision>();
                    for(int i = 0; i < 100; i++)
                    {
                        all.Add(battleDetailMission);
                    }
                    BattleManager.Instance.PlayBattleTestMissionBalance(all);
				    OnClickCheatButton ();
                }
            },
            {"Battle Test Dungeon", ()=>{
                    UserHero hero1 = new UserHero();
                    hero1.MasterId = 1;
                    hero1.Level = 10;
                    hero1.Rarity = RarityType.Two;
                    UserHero hero2 = new UserHero();
                    hero2.MasterId = 2;
                    hero2.Level = 10;
                    hero2.Rarity = RarityType.Two;
                    UserHero hero3 = new UserHero();
                    hero3.MasterId = 69;
                    hero3.Level = 20;
                    hero3.Rarity = RarityType.Four;
                    UserHero hero4 = new UserHero();
                    hero4.MasterId = 7;
                    hero4.Level = 1;
                    hero4.Rarity = RarityType.Three;
                    UserHero hero5 = new UserHero();
                    hero5.MasterId = 8;
                    hero5.Level = 1;
                    hero5.Rarity = RarityType.Four;
                    UserHero hero6 = new UserHero();
                    hero6.MasterId = 1;
                    hero6.Level = 10;
                    hero6.Rarity = RarityType.Two;
                    BattleDetailMision battleDetailMission = new BattleDetailMision();
                    MasterDungeonStage masterDungeonStage = DataService<long, MasterData>.Instance.Get<MasterDungeonStage>(9);
                    for(int i = 0; i < masterDungeonStage.Waves.Count; i++)
                    {
                        long waveItem = masterDungeonStage.Waves[i];
                        battleDetailMission.Waves.Add(waveItem);
                    }
                    battleDetailMission.Heroes.Add(hero1);
                    battleDetailMission.Heroes.Add(hero2);
                    battleDetailMission.Heroes.Add(hero3);
                    battleDetailMission.Heroes.Add(hero4);
                    battleDetailMission.Heroes.Add(hero5);
                    // The dungeon variant adds a summon hero on top of the five team members and
                    // uses the balanced formation.
                    battleDetailMission.SummonHero = hero6;
                    battleDetailMission.FormationType = FormationType.Balanced;
                    List<BattleDetailMision> all = new List<BattleDetailMision>();
                    for(int i = 0; i < 100; i++)
                    {
                        all.Add(battleDetailMission);
                    }
                    BattleManager.Instance.PlayBattleTestMissionBalance(all);
				    OnClickCheatButton ();
                }
            },
            {"Battle Test Arena Replay", ()=>{
                    Service<BattleTestBalanceService>.Instance.PrepareForReplayBattleArenaBalance(0, 100);
				    OnClickCheatButton ();
                }
            },
            {"Battle Test Mission Replay", ()=>{
                    Service<BattleTestBalanceService>.Instance.PrepareForReplayBattleMissionBalance(0, 100);
				    OnClickCheatButton ();
                }
            },

			{"Battle Test mission",()=>{ TestBattleMissionStuckEndBattle();}},

			{"Team 1 HP = 1",()=>{if(BattleManager.Instance.battleViewModel != null) {
                        // Only living heroes are set to 1 HP; dead heroes stay dead.
                        if(BattleManager.Instance.battleViewModel.Heroes.Count > 0) {
                            foreach (var item in BattleManager.Instance.battleViewModel.Heroes)
                            {
                                if(!item.IsDead)
                                {
                                    item.CurrentHP = 1;
                                }
                            }                            
                        }
				    }
				}
			},
            {"Team 2 HP = 1",()=>{if(BattleManager.Instance.battleViewModel != null) {
                        if(BattleManager.Instance.battleViewModel.HeroesEnemy.Count > 0) {
                            foreach (var item in BattleManager.Instance.battleViewModel.HeroesEnemy)
                            {
                                if (!item.IsDead)
                                {
                                    item.CurrentHP = 1;
                                }
                            }
                        }
				    }
				}
			},

            {"Test Camera ", ()=>{
                    // Looks up one resource record, logs its URL when the record exists, and loads
                    // the same id as an animation clip, logging whatever the callback receives.
                    int idAudio = 8525;
                    MasterResource masterResource = DataService<long, MasterData>.Instance.Get<MasterResource>(idAudio);
                    if(masterResource!=null)
                    {
                        Debug.Log(masterResource.ResourceUrl);
                    }
                    AssetLoaderManager.Instance.LoadAnimationClip(idAudio, (audio) =>
                    {
                        Debug.Log("audio:" + audio);
                    });
                }
            },
            {"Battle UI Optimize None", ()=>{
                    // These three entries switch BattleManager.OptimizeUIType between none, buff
                    // and effect.
                    BattleManager.Instance.OptimizeUIType = OptimizeUIType.None;
				    OnClickCheatButton ();
                }
            },
            {"Battle UI Optimize Buff", ()=>{
                    BattleManager.Instance.OptimizeUIType = OptimizeUIType.OffBuff;
				    OnClickCheatButton ();
                }
            },
            {"Battle UI Optimize Effect", ()=>{
                    BattleManager.Instance.OptimizeUIType = OptimizeUIType.OffEffect;
				    OnClickCheatButton ();
                }
            },


            {"Start Battle Realtime", ()=>{
                    Publish (new OpenScreenCommand {
                        ContentType = typeof (LobbyDeckSelectionViewModel),
                    });
                    OnClickCheatButton ();
                }
            },

			{"Clear All Chapter", ()=>{ 
					var allMasterChapter = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
				}
			},

			{"Login Google", LoginGoogle},
		};

		// From here the label is the delegate's method name, so these buttons read like
		// "SkipGuideForFeatures".
		AddCheat (dict, SkipGuideForFeatures);
		// A tutorial service method is registered directly, so its label is
		// "ResetGuideForFeatures".
		AddCheat (dict, Service<TutorialService>.Instance.ResetGuideForFeatures);
		AddCheat (dict, GachaTutorial);
		AddCheat (dict, EditDeckTutorial);
		AddCheat (dict, AdventureTutorial);
		AddCheat (dict, CastleTowerTutorial);
		AddCheat (dict, DungeonTutorial);
		AddCheat (dict, ArenaTutorial);
		AddCheat (dict, RaidTutorial);
		AddCheat (dict, GuildTutorial);
		AddCheat (dict, CastleRushTutorial);
		AddCheat (dict, OverlimitTutorial);
		AddCheat (dict, CheatUserInfo);
		AddCheat (dict, CheatUserMoney);
		AddCheat (dict, SellHeroTutorial);
		AddCheat (dict, RankUpTutorial);
		AddCheat (dict, StrengthenTutorial);

		AddCheat (dict, OpenCastleRushTopIn);
		AddCheat (dict, OpenCastleRushTopOut);
		AddCheat (dict, TestPendingActions);
		AddCheat (dict, AddEquipWithConfig);
		AddCheat (dict, ResetRaidTutorial);
		AddCheat (dict, ResetTownerTutorial);
		AddCheat (dict, ShowLoadingCommon);
		AddCheat (dict, ResourceSizeStat);

        AddCheat(dict, ShowLogFile);
		AddCheat (dict, ResetToTitleScreen);
		AddCheat (dict, ResetStoryVoiceSetting);
		AddCheat (dict, ForceUpdateData);
		AddCheat (dict, TestQuest);
		AddCheat (dict, TestIAP);
		AddCheat (dict, ResetGuideGuild);
		AddCheat (dict, TestApiContinuously);
		AddCheat (dict, Service<MasterResourceService>.Instance.GetSizeOfStory);
		AddCheat (dict, StartDownload);
		AddCheat (dict, DownloadOneFile);
		AddCheat (dict, StopDownload);
		AddCheat (dict, PauseDownload);
		AddCheat (dict, ResumeDownload);
		AddCheat (dict, BackgroundDownload);
		AddCheat (dict, NormalDownload);
		AddCheat (dict, ShowHeroRankingScreen);
		AddCheat (dict, TestDependency);
		AddCheat (dict, TestUnloadDependency);
		AddCheat (dict, TestUnloadDependency2);
		AddCheat (dict, DownloadAllResources);
		AddCheat (dict, ShowIdfa);
		AddCheat (dict, ShowGuerrillaShop);
		AddCheat (dict, TestGuerrillaTime);
		AddCheat (dict, ResetGuerrillaTutorial);
		AddCheat (dict, ResetUserData);
		AddCheat (dict, ShowCheatExpireMail);
		AddCheat (dict, ShowResetLastLogin);
		AddCheat (dict, TestTime);
		AddCheat (dict, ShowCheatArenaPanel);
		AddCheat (dict, ShowCheatPassbonusDate);
		AddCheat (dict, ExportResource);

		AddCheat (dict, EnableAllPassBonus);

		// CheatBuyPassBonus0 is also in the table above under another label, so it ends up with
		// two buttons.
		AddCheat (dict, CheatBuyPassBonus0);
		AddCheat (dict, CheatBuyPassBonus1);
		AddCheat (dict, CheatBuyPassBonus2);

		// Buttons appear over later frames; a search run before they are all created filters only
		// the part already registered.
		StartCoroutine (WaitCreateButtons (dict));
	}

	#region cheat mail
	[Header("For Cheat Mail")]
	public GameObject CheatMailPanel;
	public InputField txtInputMailId;
	public InputField txtInputTimeExpire;

	public void ShowCheatExpireMail ()
	{
		CheatMailPanel.SetActive (true);
	}

	public void HideCheatExpireMail ()
	{
		CheatMailPanel.SetActive (false);
	}

	/// <summary>
	/// Asks the server to expire one mail after a given number of seconds.
	/// </summary>
	public void CheatExpireMail ()
	{
		// mail id
		List<UserMail> maillist = DataService<long, UserData>.Instance.GetAll<UserMail> ();
		// Defaults to the most recently sent mail; when the user has no mail at all nothing is
		// sent, even if an id was typed.
		var firstMail = maillist.OrderByDescending (x => x.SendTime).ToList ().FirstOrDefault ();
		if (firstMail == null) {
			return;
		}
		long mailId = firstMail.Id;

		// expire
		long expire = 180;

		try {
			// A typed id replaces the default. The expire field must hold a number, since
			// long.Parse throws on empty or non-numeric text and the rethrow leaves the request
			// unsent.
			if (txtInputMailId.text != string.Empty) {
				mailId = long.Parse (txtInputMailId.text);
			}
			expire = long.Parse (txtInputTimeExpire.text);
		} catch (Exception) {
			throw;
		}
			
		CheatExpireMail request = new CheatExpireMail () {
			UserMailId = mailId,
			ExpireSeconds = expire
		};
		// The mail panel hides and the cheat panel toggles only once the request's success
		// callback runs.
		request.Request (() => {
			HideCheatExpireMail ();
			OnClickCheatButton ();
		});
	}

	public void CheatAddMail ()
	{
	}



	#endregion



	/// <summary>
	/// Appends only when an instance exists and its LogCheater is not null; a null LogCheater stays
	/// null, so nothing is recorded.
	/// </summary>
	public static void AddLogDebug(string log)
	{
		if (Instance != null && Instance.LogCheater != null) {
			Instance.LogCheater += "log: " + log + "\n";
		}
	}

	/// <summary>
	/// Clears the text under the same condition as AddLogDebug.
	/// </summary>
	public static void ClearLogDebug()
	{
		if (Instance != null && Instance.LogCheater != null) {
			Instance.LogCheater = "";
		}
	}	

	/// <summary>
	/// Downloads the URL and ends without using the result.
	/// </summary>
	IEnumerator Request (string url)
	{
		WWW www = new WWW (url);
		yield return www;
	}

	/// <summary>
	/// Waits for the end of the first frame, then registers buttons in key order using the default
	/// string ordering, one per frame, so a long table spreads creation over many frames.
	/// </summary>
	IEnumerator WaitCreateButtons (Dictionary<string, Action> dict)
	{
		yield return new WaitForEndOfFrame ();

		var ls = dict.OrderBy (x => x.Key).ToList ();
		foreach (var pair in ls) {
			RegisterCheaterAction (pair.Key, pair.Value);
			yield return new WaitForEndOfFrame ();
		}
	}

    /// <summary>
    /// Forces the running battle to a win; with no battle view model only the panel toggles. The
    /// draw and lose variants below follow the same rule.
    /// </summary>
    private void BattleWin()
    {
        if (BattleManager.Instance.battleViewModel != null)
        {
            BattleManager.Instance.battleViewModel.CheatBattle(BattleState.BattleIsWin);
        }
        OnClickCheatButton();
    }

    private void BattleDraw()
    {
        if (BattleManager.Instance.battleViewModel != null)
        {
            BattleManager.Instance.battleViewModel.CheatBattle(BattleState.BattleIsDraw);
        }
        OnClickCheatButton();
    }

    private void BattleLose()
    {
        if (BattleManager.Instance.battleViewModel != null)
        {
            BattleManager.Instance.battleViewModel.CheatBattle(BattleState.BattleIsLose);
        }
        OnClickCheatButton();
    }

    #endregion

    #region cheat conversation

    [Header("For Conversation")]
    public GameObject ConversationPanel;
	public InputField txtInputConversationID;
	public Text txtVersion;
	public Text txtStoryId;

	#endregion

    #region cheat camera battle

	[Header("For Camera battle")]
	public GameObject PanelCameraPan;
	public Slider VSlider;
	public Slider HSlider;

    public string LogCheater;

    /// <summary>
    /// Slows time to a tenth, shows the pan sliders and caches CameraRoot for the slider handlers.
    /// Both sliders are set to 0.5, which maps to an offset of 0; OnCloseCameraPan restores normal
    /// speed.
    /// </summary>
    public void CameraPan()
    {
        Time.timeScale = 0.1f;
        Utilities.SetActive(PanelCameraPan, true);
		_cameraRoot = GameObject.Find("CameraRoot");

        if(VSlider !=null)
        {
			VSlider.value = 0.5f;
        }
        if (HSlider != null)
        {
			HSlider.value = 0.5f;
        }
        OnClickCheatButton();
    }

    #endregion

    #region cheat panel skill

	[Header("For Panel Skill battle")]
	public GameObject PanelSkill;

	/// <summary>
	/// Open state of the cheat panel, flipped by OnClickCheatButton.
	/// </summary>
	private bool _isOpen;

	public bool _isToggleBlack;
	public bool CheatFreeze;
	/// <summary>
	/// Cached by ToggleBlack after its first successful lookup.
	/// </summary>
	private GameObject loadingGameObject;
	bool _togglePanelSkill;

    /// <summary>
    /// _togglePanelSkill starts false, so the first call hides the panel and the next one shows it
    /// again. The lookup by name happens only while PanelSkill is unassigned.
    /// </summary>
    public void TogglePanelSkill() {
        if (PanelSkill == null) {
            PanelSkill = GameObject.Find("MainPanel");
        }
        if (PanelSkill != null) {
            PanelSkill.SetActive(_togglePanelSkill);
            _togglePanelSkill = _togglePanelSkill ? false : true;
        }
    }

    #endregion

    #region cheat fog

    GameObject FogLayer = null;
    bool _toggleFog;

    /// <summary>
    /// Works like TogglePanelSkill: the first call hides FogHolder, and the flag flips only when
    /// the object is found.
    /// </summary>
    public void ToggleFog()
    {
        if (FogLayer == null)
        {
            FogLayer = GameObject.Find("FogHolder");
        }
        if (FogLayer != null)
        {
            FogLayer.SetActive(_toggleFog);
            _toggleFog = _toggleFog ? false : true;
        }
    }

    #endregion

    #region cheat conversation
    public void ResetRateAppStatus()
    {
        CheatResetRateAppStatus requestData = new CheatResetRateAppStatus();
        requestData.Request(() =>
        {
            Debug.Log("Success");
        });
        OnClickCheatButton();
    }

    public void CheatBuyPassBonus0()
    {
        CheatBuyPassBonus(0);
    }

    public void CheatBuyPassBonus1()
    {
        CheatBuyPassBonus(1);
    }

    public void CheatBuyPassBonus2()
    {
        CheatBuyPassBonus(2);
    }

    /// <summary>
    /// index selects among the pass bonuses that are currently valid; an index past the end does
    /// nothing beyond toggling the panel.
    /// </summary>
    void CheatBuyPassBonus(int index)
    {
        OnClickCheatButton();
        var all = Service<PassBonusService>.Instance.GetValidPassBonuses();
        if(all.Count > index)
        {
            var item = all[index];
            CheatBuyPassBonusRequest request = new CheatBuyPassBonusRequest()
            {
                masterPassBonusId = item.Id
            };
            request.Request(() =>
            {
                Debug.Log("Success");
                // The reward popup opens one frame after the success callback.
                Runner.DelayOneFrame(() =>
                {
                    Publish(new OpenPopupCommand()
                    {
                        ContentType = typeof(PassBonusRewardViewModel)
                    });
                });
            });
        }
    }

    public void CheatUnlockAllDocumentary()
    {
        Publish(new OpenWaitingPopupCommand());
        CheatUnlockAllDocumenataryRequest request = new CheatUnlockAllDocumenataryRequest();
        request.Request(() =>
        {
            Debug.Log("Unlock All Documentary: Done!");
            Publish(new CloseWaitingPopupCommand());
        });
    }

    public void OpenPopupRetry()
    {
        // Publishes ten retry popups in a row, labelled Test 0 to Test 9, each logging a random
        // number when its action runs.
        for(int i = 0; i < 10; i++)
        {
            Publish(new OpenRetryPopupCommand()
            {
                Content = "Test " + i.ToString(),
                Action = () =>
                {
                    Debug.LogError("call back test " + UnityEngine.Random.Range(0, 100));
                }
            });
        }
    }

    /// <summary>
    /// Publishes one close, ten opens and then a single close of the waiting popup.
    /// </summary>
    public void OpenPopupWaiting()
    {
		Publish(new CloseWaitingPopupCommand());
		for (int i = 0; i < 10; i++)
        {
            Publish(new OpenWaitingPopupCommand()
            {
                
            });
        }
        Publish(new CloseWaitingPopupCommand());
    }

    public void ResetAllConversation()
    {
        CheatConversation request = new CheatConversation();
        request.Request();
    }
    #endregion

    #region cheat caneraPan
    public void OnCloseCameraPan()
    {
        Time.timeScale = 1f;
        Utilities.SetActive(PanelCameraPan, false);
    }
    GameObject _cameraRoot;
    /// <summary>
    /// The slider value from 0 to 1 is centred and scaled by 10: 0.5 gives 0, 0.8 gives 3 and 0
    /// gives -5, so the root moves within plus or minus 5 local units on y.
    /// </summary>
    public void OnVerticleCamera(float value)
    {
        float baseValue = 0.5f;
        int leng = 10;
        value = value - baseValue;
        if (_cameraRoot != null && VSlider != null)
        {
            _cameraRoot.transform.localPosition = new Vector3(_cameraRoot.transform.localPosition.x, value * leng, _cameraRoot.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Same mapping as the vertical handler, applied to the local x position.
    /// </summary>
    public void OnHorizontalCamera(float value)
    {
        float baseValue = 0.5f;
        int leng = 10;
        value = value - baseValue;
        if (_cameraRoot != null && HSlider != null)
        {
            _cameraRoot.transform.localPosition = new Vector3(value * leng, _cameraRoot.transform.localPosition.y, _cameraRoot.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Starts true, so the first toggle turns the parallax animation off; the flag flips only when
    /// a LayerParallaxManager is found.
    /// </summary>
    bool _toggleAnimBg = true;
    public void OnToggleAnimBg()
    {
        var anim = UnityEngine.Object.FindObjectOfType<LayerParallaxManager>();
        if (anim != null)
        {
            _toggleAnimBg = !_toggleAnimBg;
            anim.OnToggleAnimBg(_toggleAnimBg);
            OnClickCheatButton();
        }
    }

    #endregion

    #region cheat Skip tutorial
    /// <summary>
    /// Skip tutorial.
    /// </summary>
    void SkipTutorial()
    {
        Service<TutorialService>.Instance.SkipTutorial();
        OnClickCheatButton();
    }
    #endregion

    #region open popup user level up
    /// <summary>
    /// Opens the level-up popup and fills it with fixed values once its view model is created.
    /// </summary>
    void UserLevelUp()
    {
        Publish(new OpenPopupCommand()
            {
            ContentType = typeof(UserLevelUpViewModel),
            OnCreatedViewModel = (model) =>
            {
				OnOpenUserLevelUp((UserLevelUpViewModel)model);
            }
		});
        OnClickCheatButton();
    }

    void OnOpenUserLevelUp(UserLevelUpViewModel model)
    {
        model.UserLevel = 30;
        model.UserStimana = 199;
        model.TextTitle = string.Empty;
	}
    #endregion

    #region open popup clear quest
    /// <summary>
    /// Publishes 100 clear-quest popups, each destroyed when it closes.
    /// </summary>
    void ClearQuest()
    {
        for (int i = 0; i < 100; i++)
        {
            Publish(new OpenPopupCommand()
            {
                ContentType = typeof(ClearQuestViewModel),
                OnCreatedViewModel = (model) =>
                {
                    OnOpenClearQuest((ClearQuestViewModel)model);
                },
                DestroyWhenClose = true
            });
        }  
    }

    void OnOpenClearQuest(ClearQuestViewModel model)
    {
        model.QuestName = "を達成しました！";
        model.QuestType = QuestType.Newbie;
	}
    #endregion

    #region screen and popup command
    [Header("For reset last login")]
    public GameObject ResetLastLoginPanel;
    public InputField txtInputDayReset;
    /// <summary>
    /// Resolves a view model type from a short or full name.
    /// </summary>
    Type GetViewModelType(string viewmodel)
    {
        // The suffix check is case-sensitive but the match below is not: "ShopMenu" becomes
        // shopmenuviewmodel and matches, while "ShopMenuviewmodel" gets a second suffix and
        // matches nothing.
        if(!viewmodel.EndsWith("ViewModel"))
        {
            viewmodel += "ViewModel";
        }
        viewmodel = viewmodel.ToLower();
        // Only the assembly that holds ShopMenuViewModel is searched. The first name match wins,
        // and null means no such type.
        Assembly mAssembly = Assembly.GetAssembly(typeof(ShopMenuViewModel));
        var list = mAssembly.GetTypes();
        foreach (var item in list)
        {
            if (item.Name.ToLower().Equals(viewmodel))
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Reachable from RunCode, for example "OpenScreen MaterialList"; an unknown name opens nothing
    /// but still toggles the panel.
    /// </summary>
    public void OpenScreen(string viewmodel)
    {
        var type = GetViewModelType(viewmodel);
        if (type != null)
        {
            Publish(new OpenScreenCommand()
            {
                ContentType = type
            });
        }       
        OnClickCheatButton();
    }

    public void OpenPopup(string viewmodel)
    {
        var type = GetViewModelType(viewmodel);
        if (type != null)
        {
            Publish(new OpenPopupCommand()
            {
                ContentType = type
            });
        }
        OnClickCheatButton();
    }

    public void OnShowConversationTest()
    {
        if(ConversationPanel != null)
        {
            ConversationPanel.SetActive(!ConversationPanel.activeSelf);
        }
    }

    /// <summary>
    /// Parses the typed id, hides both panels and shows that conversation. A non-numeric id throws
    /// at the parse, before any panel changes.
    /// </summary>
    public void HandleShowConversation()
    {
        if(txtInputConversationID != null)
        {
            long conversationId = 1;
            try
            {
                conversationId = long.Parse(txtInputConversationID.text);
            }
            catch (Exception)
            {
                throw;
            }
            OnClickCheatButton();
            OnShowConversationTest();
            Singleton<ConversationManager>.Instance.OnShow(conversationId, true);
        }

    }

    /// <summary>
    /// Loads the first asset of a local asset bundle named in the conversation field and
    /// instantiates it under the name TRITEST.
    /// </summary>
    public void HandleShowCustomInput(){
        if(txtInputConversationID != null){
            StartCoroutine(www(txtInputConversationID.text,(obj) => {
                    Debug.LogError("here:" + obj);
                    GameObject prefab = obj as GameObject;
                    var instantiatedPrefab = GameObject.Instantiate(prefab);
                    instantiatedPrefab.name = "TRITEST";
            }));
        }
    }

    /// <summary>
    /// Builds a local resource path, loads it through WWW, logs every asset name and passes the
    /// first asset to callback; when the download is not an asset bundle the callback never runs.
    /// </summary>
    IEnumerator www(string name,Action<object> callback)
    {
        var path = PathHelper.GetLocalResourcePath(name);
        var uriPath = PathHelper.WWWPath(path);
        Debug.LogError("path:"+uriPath);
        WWW www = new WWW(uriPath);
        yield return www;
        var ab = www.assetBundle;
        if(ab != null)
        {
            var allAssetName = ab.GetAllAssetNames();
            foreach (var item in allAssetName)
            {
                Debug.LogError("name:" + item);
            }
            var obj = ab.LoadAsset(allAssetName[0]);
            callback(obj);
        }

    }
    #endregion

    #region passbonus stuff

    [Header("For cheat buy passbonus")]
    public GameObject CheatPassbonusDatePanel;
    public InputField txtInputDate;


	/// <summary>
	/// Closes the top layer first, which also toggles the cheat panel. The pass bonus service then
	/// runs one of three callbacks: open the buy popup, report that there is no pack, or report
	/// that it was already bought.
	/// </summary>
	void OpenPassBonusBuy ()
	{
		OnClickClosePopup ();
		System.Action<MasterPassBonus> action1 = (master) => {
			Publish (new OpenPopupCommand () {
				ContentType = typeof(PassBonusBuyViewModel),
				AfterClose = null
			});
		};

		System.Action action2 = () => {
			Publish (new OpenRetryPopupCommand () {
				Content = Localize.Get ("PassBonusBuy_NoPackToBuy")
			});
		};

		System.Action<MasterPassBonus> action3 = (master) => {
			Publish (new OpenRetryPopupCommand () {
				Content = Localize.Get ("PassBonusBuy_Bought")
			});
		};

		Service<PassBonusService>.Instance.CheckPassBonus (action1, action2, action3);
	}

	public void OpenPassBonusReward()
    {
        OnClickClosePopup();
        Publish(new OpenPopupCommand()
        {
            ContentType = typeof(PassBonusRewardViewModel)   
        });
    }

    #endregion

    #region cheat console log

    /// <summary>
    /// Lists the condition text of every entry caught by ExceptionCatcher, replacing the scroll
    /// view contents.
    /// </summary>
    public void ShowAllLogCondition()
    {
        ScrollText.Open();
        ScrollText.Clear();
        foreach (var item in Singleton<ExceptionCatcher>.Instance.ListLog)
        {
            ScrollText.AddText(item.Condition);
        }
        OnClickCheatButton();
    }

    /// <summary>
    /// Drops up to the first 1000 characters, so 2500 become 1500 and 600 become none. The scroll
    /// to the bottom waits two frames before running.
    /// </summary>
    public void ClearLogTranspanrent()
    {
        string str = LogText.text;
        if (str.Length > 0)
        {
            str = str.Remove(0, 1000 > str.Length ? str.Length : 1000);
            LogText.text = str;
            Runner.DelayFrame(2, () =>
            {
                LogTextScroll.verticalNormalizedPosition = 0;
            });
        }
    }

    /// <summary>
    /// Removes one OnLogReceived subscription and hides the log container.
    /// </summary>
    public void CloseLogTransparent()
    {
        Application.logMessageReceived -= OnLogReceived;        
        LogContaniner.SetActive(false);
    }

    /// <summary>
    /// Appends each message after a separator and keeps only the last 15000 characters; at 15200
    /// the first 200 are cut. Stack traces and log types are not shown.
    /// </summary>
    public void OnLogReceived(string condition, string stackTrace, LogType type)
    {
        string str = LogText.text;
        str += "\n-\n" + condition;
        int remove = str.Length - 15000;
        if (remove > 0)
        {
            str = str.Remove(0, remove);
        }
        LogText.text = str;
        Runner.DelayFrame(2, () =>
        {
            LogTextScroll.verticalNormalizedPosition = 0;
        });
    }

    /// <summary>
    /// Each call adds one more subscription, so showing twice without closing delivers every
    /// message twice until CloseLogTransparent has run twice.
    /// </summary>
    public void ShowAllLogTransparent()
    {
        Application.logMessageReceived += OnLogReceived;
        LogText.text = string.Empty;
        LogContaniner.SetActive(true);
        OnClickCheatButton();
    }

    public void ShowAllLogSimple()
    {
        SimpleLog.ShowLogs();
        OnClickCheatButton();
    }

    /// <summary>
    /// Logs the names of the .txt files directly inside the streaming assets folder.
    /// </summary>
    public void TestLog()
    {
        DirectoryInfo dir = new DirectoryInfo(Application.streamingAssetsPath);
        FileInfo[] info = dir.GetFiles("*.txt");
        foreach (FileInfo f in info)
        {
            Debug.Log(f.Name);
        }
    }
    #endregion


    #region fly

    /// <summary>
    /// Flips the fly object's active state.
    /// </summary>
    public void ShowHideFly ()
    {
        MyFly.gameObject.SetActive (!MyFly.gameObject.activeSelf);
    }

    public void TestSendCloseMsg ()
    {
        Service<ApiRealtimeClient>.Instance.OnMinimize ();
	}

	#endregion

	#region ShowPopup

	public void ShowLoginReward ()
	{
		OnClickCheatButton ();
		Publish (new OpenPopupCommand {
			ContentType = typeof (LoginRewardMenuViewModel)
		});
	}

	public void MaterialList ()
	{
		Publish (new OpenScreenCommand {
			ContentType = typeof (MaterialListViewModel)
		});
		OnClickCheatButton ();
	}

	public void MaterialRankUp ()
	{
		Publish (new OpenScreenCommand {
			ContentType = typeof (MaterialRankupViewModel)
		});

		OnClickCheatButton ();
	}

	/// <summary>
	/// The tab is set twice: on the shop view that already exists, if there is one, and on the new
	/// view model once the screen is shown.
	/// </summary>
	public void OpenShop(ShopTabType tab)
	{
		if(ShopMenuView.Instance != null)
		{
			ShopMenuView.Instance.ExecuteChangeShopTab(tab);
		}
		Publish(new OpenScreenCommand{
			ContentType = typeof(ShopMenuViewModel),
			AfterShow = (ViewModel vm) =>
			{
				var model = vm as ShopMenuViewModel;
				if(model != null)
				{
					model.ExecuteChangeShopTab(tab);
				}
			}
		});
		OnClickCheatButton();
	}

    /// <summary>
    /// Opens the raid intro for the first stage the server returns; an empty list opens nothing.
    /// </summary>
    public void RaiseEventRaidBoss()
    {
        OnClickCheatButton();
        RaidUpdateRequest request = new RaidUpdateRequest();
        request.Request<RaidUpdateResponse>((res) =>
        {
            if(res.userRaidStages.Count > 0)
            {
                Service<RaidService>.Instance.OpenRaidIntro(res.userRaidStages[0], true, true);
            }
        });
    }

    /// <summary>
    /// Kills the first raid stage that this user found and whose status is CONFIRM. Finding none
    /// only logs, and the error callback does nothing.
    /// </summary>
    public void KillRaidBoss()
    {
        long myId = Service<UserInfoService>.Instance.UserInfo.Id;
        Service<UserRaidService>.Instance.GetAllServerRaidStages((list) =>
        {
            var found = list.FirstOrDefault(x => x.FindOutUserId == myId && x.Status == RaidStageStatus.CONFIRM);
            if(found!=null)
            {
                RaidKillRequest request = new RaidKillRequest();
                request.stageId = found.Id;
                request.Request(() =>
                {
                    Debug.Log("Done! Be Killed");
                });
            }
            else
            {
                Debug.Log("nothing found");
            }
        }, (code) => {

        }, true);
    }

	#endregion

    #region tool

	/// <summary>
	/// A name already in the registry is ignored, checked by a linear scan. Otherwise the prefab is
	/// placed under the button container with reset position and scale, labelled with the name and
	/// wired to the action.
	/// </summary>
	public void RegisterCheaterAction (string name, Action cheaterAction)
	{
		foreach (var pair in _allCheatObjects) {
			if (pair.Key == name) {
				return;
			}
		}

		GameObject go = Instantiate (ButtonPrefabs, Vector3.zero, Quaternion.identity);
		go.transform.SetParent (ButtonPrefabsParent.transform);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.name = name;
		go.GetComponentInChildren<Text> ().text = name;
		go.GetComponent<Button> ().onClick.AddListener (delegate() {
			cheaterAction ();
		});
		_allCheatObjects.Add (name, go);
	}

	/// <summary>
	/// Flips the open state and syncs the panel and the toggle to it, so a cheat that calls this
	/// from the open panel closes it, while two calls leave the state unchanged. Opening reapplies
	/// the saved search, which also saves it again.
	/// </summary>
	public void OnClickCheatButton ()
	{
		_isOpen = !_isOpen;

		PanelCheat.SetActive (_isOpen);
		ButtonToggle.isOn = _isOpen;

		if (_isOpen && !string.IsNullOrEmpty(LastSearch)) {
			InputSearch.text = LastSearch;
			OnChangeInputSearch ();
		}
	}

	/// <summary>
	/// Unloads two scenes, destroys the uFrame kernel, the UniRx dispatcher and the database
	/// manager where present, then loads TestLoadPrefabScene.
	/// </summary>
	public void GoToLoadAssetScene ()
	{
		SceneManager.UnloadScene ("CommonScene");
		SceneManager.UnloadScene ("Ayakashi2KernelScene");
		uFrameKernel obj = FindObjectOfType<uFrameKernel> ();
		UniRx.MainThreadDispatcher obj2 = FindObjectOfType<UniRx.MainThreadDispatcher> ();
		DBManager obj3 = FindObjectOfType<DBManager> ();
		if (obj != null) {
			Destroy (obj.gameObject);
		}
		if (obj2 != null) {
			Destroy (obj2.gameObject);
		}
		if (obj3 != null) {
			Destroy (obj3.gameObject);
		}
		SceneManager.LoadScene ("TestLoadPrefabScene");
	}


	public void BattleSavePower ()
    {
        BattleManager.Instance.IsSavePower = true;
        OnClickCheatButton ();
    }


	public void BattleNotSavePower ()
    {
        BattleManager.Instance.IsSavePower = false;
        OnClickCheatButton ();
    }

    /// <summary>
    /// Fetches the current arena session, then the replays stored locally for it, downloads their
    /// contents, saves them and opens the replay popup.
    /// </summary>
    public void GoToBattleReplay()
    {
        ArenaCurrentSessionRequest sessionRequest = new ArenaCurrentSessionRequest();
        sessionRequest.Request<ArenaCurrentSessionResponse>(current => {
            long sessionId = 0;
            if (current.SessionId != 0)
            {
                sessionId = current.SessionId;
            }
            // Ids of the replays saved locally for this session become the list the server is
            // asked for.
            List<long> ids = Service<BattleService>.Instance.GetAllBattleReplayArenaWithSession(sessionId).Select(x => x.Id).ToList();
            List<BattleReplayItem> replayItems = new List<BattleReplayItem>();
            foreach (long id in ids)
            {
                BattleReplayItem replayItem = new BattleReplayItem();
                replayItem.BattleReplayId = id.ToString();
                replayItems.Add(replayItem);
            }
            var request = new GetReplaysRequest();
            request.ListId = replayItems.Select(item => item.BattleReplayId).ToList();
            // The waiting popup opened here closes only in the save callback, just before the
            // replay popup opens.
            uFrameKernelExtensions.Publish(uFrameKernel.Instance, new OpenWaitingPopupCommand());
            request.Request<GetReplaysResponse>(response => {
                Debug.Log("Success");
                System.Action<BusinessResult> action = (BusinessResult result) => {
                    Publish(new CloseWaitingPopupCommand());
                    Publish(new OpenPopupCommand() { ContentType = typeof(ReplayBattleViewModel) });
                    OnClickCheatButton();
                };
                Service<BattleService>.Instance.SaveBattleReplaysArena(response.Replays, action);
            }, null);
        }, null);
    }


    /// <summary>
    /// Opens the review popup with IsTestHero false; the heroes variant below sets it true.
    /// </summary>
    public void OnClickOpenPopupEnemiesReview ()
    {
        Publish (new OpenPopupCommand () { ContentType = typeof(PopupHeroesReviewViewModel), OnCreatedViewModel = (model) =>{
                PopupHeroesReviewViewModel popup = (PopupHeroesReviewViewModel)model;
                popup.IsTestHero = false;        
            }
		});
		OnClickCheatButton ();
	}

	public void OnClickOpenPopupHeroesReview ()
	{
		Publish (new OpenPopupCommand () { ContentType = typeof(PopupHeroesReviewViewModel), OnCreatedViewModel = (model) => {
				PopupHeroesReviewViewModel popup = (PopupHeroesReviewViewModel)model;
				popup.IsTestHero = true;
			}
		});
		OnClickCheatButton ();
	}


	/// <summary>
	/// Closes the top layer and toggles the cheat panel.
	/// </summary>
	public void OnClickClosePopup ()
	{
		Publish (new CloseTopLayerCommand ());
		OnClickCheatButton ();
	}

	public void News ()
	{
		OnClickCheatButton ();
		Publish (new OpenPopupCommand () {
			ContentType = typeof(NewsMenuViewModel)
		});
	}

    public void HelpMenu()
    {
        OnClickCheatButton();
        Publish(new OpenPopupCommand()
        {
			ContentType = typeof(HelpMenuViewModel)
        });
    }

    /// <summary>
    /// Asks for 100 of every ticket defined in master data, all in one request.
    /// </summary>
    public void AddAllTicket()
    {
        // List All specific tickets
        List<MasterTicket> lstPacksTicket = DataService<long, MasterData>.Instance.GetAll<MasterTicket>();
        CheatAddTicketRequest ticketRequest = new CheatAddTicketRequest();
        ticketRequest.ticketItems = new List<MasterShopItem>();
        foreach (var item in lstPacksTicket)
        {
            MasterShopItem cheatTicket = new MasterShopItem(item.Id,100);
            ticketRequest.ticketItems.Add(cheatTicket);
        }
        ticketRequest.Request(()=>{
            
        });
        
    }

    /// <summary>
    /// Lists each ticket's title and count. AfterShow fills the alert once it is visible, and the
    /// condition line is left empty.
    /// </summary>
    public void ShowTicket()
    {
        string all = string.Empty;
        List<UserTicket> lstTicket = Service<TicketService>.Instance.GetOrCreateAllUserTickets();
        foreach (var item in lstTicket)
        {
            all += item.Master.Title + "\nNo: " + item.Number + "\n\n";
        }
        Publish(new OpenPopupCommand()
        {
			ContentType = typeof(ErrorAlertViewModel),
			AfterShow = (ViewModel vm) =>
			{
				ErrorAlertViewModel alertModel = vm as ErrorAlertViewModel;
				if (alertModel != null)
				{
					alertModel.Condition = string.Empty;
					alertModel.Stacktrace = all;
				}
			}
        });
        OnClickCheatButton();
    }

	#region Click effects

	private bool _toggleHand;

	/// <summary>
	/// The panel toggles first, whether or not the object exists. _toggleHand starts false, so the
	/// first call that finds SkeletonHand shows it and the next hides it.
	/// </summary>
	public void OnDoNotClick ()
	{
		OnClickCheatButton ();

		GameObject go = GameObject.Find ("SkeletonHand");
		if (go != null) {
			_toggleHand = !_toggleHand;
			go.SetActive (_toggleHand);
		}
    }
    #endregion

    #region add dungeon point

    /// <summary>
    /// All three fields must parse or nothing is sent. Otherwise the common-point request and the
    /// event-point request are sent back to back.
    /// </summary>
    public void AddDungeonPoint()
    {
        Prompter.ShowAndReset("Add Dungeon Point")
            .AddField("CommonPoint", 10L)
            .AddField("EventDungeonId", 1L)
            .AddField("EventPoint", 1L)
            .SetCallbackOk((dict) => {
            string inCommonPoint = dict["CommonPoint"];
            string inEventDungeonId = dict["EventDungeonId"];
            string inEventPoint = dict["EventPoint"];
            long commonPoint = -1;
            int eventDungeonId = -1;
            int eventPoint = -1;
            if (long.TryParse(inCommonPoint, out commonPoint)
                && int.TryParse(inEventDungeonId, out eventDungeonId)
                && int.TryParse(inEventPoint, out eventPoint)
                 )
            {
                CheatDungeonCommonPoint request1 = new CheatDungeonCommonPoint()
                {
                    commonPoint = commonPoint,

                };
                request1.Request();

                CheatDungeonEventPoint request2 = new CheatDungeonEventPoint()
                {
                    masterDungeonId = eventDungeonId,
                    eventPoint = eventPoint,
                };
                request2.Request();
            }
        });
    }

    #endregion

    #region add material
    /// <summary>
    /// Defaults to master id 16 and quantity 1000. Both fields must parse before the request is
    /// built.
    /// </summary>
    public void AddMaterial()
    {
        Prompter.ShowAndReset("Add Material")
            .AddField("MasterID", 16)
            .AddField("Number", 1000)
            .SetCallbackOk((dict) => {
                string inMaterialMasterId = dict["MasterID"];
                string number = dict["Number"];
                long materialId = -1;
                int quantity = -1;
                if(long.TryParse(inMaterialMasterId,out materialId)
                   && int.TryParse(number,out quantity)
                  )
                {
                    CheatMaterialRequest requestData = new CheatMaterialRequest();
                    Dictionary<string, System.Object> data = new Dictionary<string, object>()
                    {
                        {"materialId", materialId},
                        {"quantity", quantity}
                    };
                    requestData.Param.Add(data);
                    requestData.Request();
                }
            });
    }
    #endregion

    #region Add Hero

    /// <summary>
    /// Adds number heroes through AddHeroSample, then toggles the panel.
    /// </summary>
    public void AddHero (int number)
	{
		AddHeroSample (number);
		OnClickCheatButton ();
	}

	/// <summary>
	/// Sends one add request per pick for value random equips, with empty callbacks.
	/// </summary>
	public void AddEquips (int value)
	{
		int position = value;
		List<MasterEquip> lst = DataService<long, MasterData>.Instance.GetAll<MasterEquip> ();

		// Each pass uses up one of value even when the picked entry is null, so null entries mean
		// fewer requests. Picks are made with replacement, so the same equip can come up more than
		// once.
		while (position > 0) {
            position--;
			var index = UnityEngine.Random.Range(0, lst.Count);
			MasterEquip equip = lst [index];
			if (equip == null)
				continue;
			
            EquipAddRequest request = new EquipAddRequest()
            {
				masterEquipId = equip.Id,
			};
			request.Request(() => {
			
            }, (err) => {

			});
		}

		OnClickCheatButton ();
    }

	/// <summary>
	/// Grants heroes from master data in a single cheat request, wrapped in a waiting popup.
	/// </summary>
	public static void AddHeroSample (int number,bool isMaxRarity = false)
    {
        uFrameKernelExtensions.Publish(uFrameKernel.Instance, new OpenWaitingPopupCommand());
        List<MasterHero> all = DataService<long, MasterData>.Instance.GetAll<MasterHero>();
        // Reversed, so the count is taken from the end of master order: with 300 masters and
        // number 5, the last five masters are considered.
        all.Reverse();
		int count = all.Count;
		// A number of 0 or below means every master hero.
		if (number <= 0) {
			number = count;
		}
		List<HeroCheat> lstHeroCheat = new List<HeroCheat>();
		for (int i = 0; i < count && i < number; i++) {
			MasterHero hero = all [i];
			// Heroes without stats are skipped, but they still use up one of the number slots.
			if (hero.HeroStats.Count > 0) {
                // Level is fixed at 15. Rarity is the hero's maximum when isMaxRarity is set, and
                // its minimum otherwise.
                HeroCheat heroCheat = new HeroCheat {
					heroId = hero.Id,
					level = 15,
                    rarity = isMaxRarity ? hero.MaxRarity.Rarity : hero.MinRarity,
                    quantity = 1
				};
				lstHeroCheat.Add(heroCheat);   
			}
		}
        CheaterUserHeroRequest requestData = new CheaterUserHeroRequest();
        requestData.listHero = lstHeroCheat;
        requestData.Request(()=>{
            Debug.Log("Cheat success!");
        },(code)=>{
            uFrameKernelExtensions.Publish(uFrameKernel.Instance, new OpenAlertPopupCommand()
            {
                Content = ApiTranslator.TranslateStatus(code)
            });
        });
		// Closes the waiting popup as soon as Request returns, not from its callbacks.
		uFrameKernelExtensions.Publish(uFrameKernel.Instance, new CloseWaitingPopupCommand());
	}

	/// <summary>
	/// Picks number distinct heroes at random by removing each pick from the list; asking for more
	/// heroes than exist yields all of them.
	/// </summary>
	public static void AddRandomHero (int number)
	{
		List<MasterHero> all = DataService<long, MasterData>.Instance.GetAll<MasterHero> ();
		List<MasterHero> selected = new List<MasterHero> ();
		while (all.Count > 0 && number > 0) {
			int index = UnityEngine.Random.Range (0, all.Count);
			selected.Add (all [index]);
			all.RemoveAt (index);
			number--;
		}

        var service = Service<HeroService>.Instance;
		List<HeroCheat> lstHeroCheat = new List<HeroCheat> ();
		foreach (MasterHero hero in selected) {
            if (hero.HeroStats.Count > 0)
            {
                // Rarity starts from the hero's maximum and is passed through VerifyHeroRarityType
                // before being sent.
                HeroCheat heroCheat = new HeroCheat
                {
                    heroId = hero.Id,
                    level = 15,
                    rarity = service.VerifyHeroRarityType(hero, hero.MaxRarity.Rarity),
                    quantity = 1
                };
                lstHeroCheat.Add(heroCheat);
            }
		}

        CheaterUserHeroRequest requestData = new CheaterUserHeroRequest{
			listHero = lstHeroCheat
		};
        requestData.Request(()=>{
            Debug.Log("Cheat success!");
        });
    }

    /// <summary>
    /// -1 selects every hero, at maximum rarity.
    /// </summary>
    void AddFullHeroMaxRarity()
    {
        AddHeroSample(-1, true);
        OnClickCheatButton();
    }
    #endregion

    #region Private method

    /// <summary>
    /// Sends a time request and ignores the response.
    /// </summary>
    public void SyncTime ()
	{
		GetTimeRequest req = new GetTimeRequest ();
		req.Request<GetTimeResponse> ((res) => {
		}, null);
	}

	public void OpenTime ()
	{
		Publish (new OpenPopupCommand () {
			ContentType = typeof(TimeManagerViewModel)
		});
		OnClickCheatButton ();
	}

	public void OnOpenHeroDeckManager ()
	{
		OnClickCheatButton();
        Publish(new OpenWaitingPopupCommand());
        Publish(new OpenScreenCommand () {
			ContentType = typeof(HeroDeckViewModel)
		});
	}


	/// <summary>
	/// Toggles the hero stat panel, rebuilding the icons from the current battle only when opening
	/// it.
	/// </summary>
	public void OpenCheatShowHeroStatBattle ()
    {
        if(!HeroIconStatPanel.activeInHierarchy)
        {
            LoadHeroFromBattle();
            HeroIconStatPanel.SetActive(true);
        }
        else
        {
            HeroIconStatPanel.SetActive(false);
        }
		OnClickCheatButton ();
	}

	/// <summary>
	/// Assigns the sprite whenever the asset loader delivers it.
	/// </summary>
	public void OnLoadIcon (Image img, long id)
	{
		Action<Sprite> action = (sprite) => {
			img.sprite = sprite;
		};
		AssetLoaderManager.Instance.LoadSprite (id, action);
	}

	public void OpenLoading ()
	{
		Publish (new OpenLoadingPopupCommand ());
		OnClickCheatButton ();
	}

	public void CloseLoading ()
	{
		Publish (new CloseLoadingPopupCommand ());
		OnClickCheatButton ();
	}

	/// <summary>
	/// Needs a running battle view model. Destroy is deferred to the end of the frame, so
	/// childCount stays the same during the loop and every old icon is removed.
	/// </summary>
	public void LoadHeroFromBattle() {
        if (HeroIconPanelLeft.transform.childCount > 0)
        {
            for (int i = 0; i < HeroIconPanelLeft.transform.childCount; i++)
            {
                Destroy(HeroIconPanelLeft.transform.GetChild(i).gameObject);
            }
        }

        if (HeroIconPanelRight.transform.childCount > 0)
        {
            for (int i = 0; i < HeroIconPanelRight.transform.childCount; i++)
            {
                Destroy(HeroIconPanelRight.transform.GetChild(i).gameObject);
            }
        }

        // Own heroes go to the left panel and enemies to the right; every icon writes its stats
        // into the same Stats text.
        foreach(HeroBattleViewModel item in BattleManager.Instance.battleViewModel.Heroes) {
            GameObject currentItem = Instantiate(HeroIconFromBattlePrefab, Vector3.zero, Quaternion.identity);
            currentItem.transform.SetParent(HeroIconPanelLeft.transform);
            currentItem.transform.localScale = Vector3.one;
            currentItem.GetComponent<HeroStatFromBattle>().HeroViewModel = item;
            currentItem.GetComponent<HeroStatFromBattle>().StatsText = HeroIconStatPanel.transform.FindChild("ShowHeroStatPanel/Stats").GetComponent<Text>();
            OnLoadIcon(currentItem.GetComponent<Image>(), item.Hero.Master.MasterHeroIcon);
        }
        foreach(HeroBattleViewModel item in BattleManager.Instance.battleViewModel.HeroesEnemy){
            GameObject currentItemRight = Instantiate(HeroIconFromBattlePrefab, Vector3.zero, Quaternion.identity);
            currentItemRight.transform.SetParent(HeroIconPanelRight.transform);
            currentItemRight.transform.localScale = Vector3.one;
            currentItemRight.GetComponent<HeroStatFromBattle>().HeroViewModel = item;
            currentItemRight.GetComponent<HeroStatFromBattle>().StatsText = HeroIconStatPanel.transform.FindChild("ShowHeroStatPanel/Stats").GetComponent<Text>();
            OnLoadIcon(currentItemRight.GetComponent<Image>(), item.Hero.Master.MasterHeroIcon);
        }
	}

	/// <summary>
	/// Resets the locally stored login day to 0 and then asks the server for a new day.
	/// </summary>
	public void CheatNewDay ()
	{
		OnClickCheatButton ();

		// For checking
		Service<UserMetaService>.Instance.UpdateUserMeta (
			(meta) => {
				meta.LocalLoginDay = 0;
			}, () => {
				
			});

		CheatNewDayRequest request = new CheatNewDayRequest();
		request.Request(()=>{
			Debug.Log("Done");
		});
	}

	/// <summary>
	/// Reports every Text whose font is named arial in any case, with the object path climbing to
	/// the root, such as "OK : Label &gt;Button &gt;Canvas &gt;". The popup opens only when
	/// something is found.
	/// </summary>
	public void CheckFontArial ()
	{
		Text[] all = FindObjectsOfType<Text> ();
		string total = string.Empty;
		foreach (Text text in all) {
			if (text.font.name.ToLower ().Equals ("arial")) {
				Transform temp = text.transform;
				string data = text.text + " : " + temp.name + " >";
				while (temp.parent != null) {
					data += temp.parent.name + " >";
					temp = temp.parent;
				}
				total += data + "\n";
			}
		}
		if (!string.IsNullOrEmpty (total)) {
			Publish (new OpenPopupCommand () {
				ContentType = typeof(ErrorAlertViewModel),
				OnCreatedViewModel = (ViewModel vm) => {
					ErrorAlertViewModel alertModel = vm as ErrorAlertViewModel;
					if (alertModel != null) {
						alertModel.Condition = "Check Arial Font";
						alertModel.Stacktrace = total;
					}
				}
			});
		}
		OnClickCheatButton ();
	}

	/// <summary>
	/// Switches the language and shows the new current language in an alert.
	/// </summary>
	public void SwitchLanguage ()
	{
		Localize.SwitchLanguage ();
		Publish (new OpenAlertPopupCommand () { Content = Localize.Current.ToString () });
		OnClickCheatButton ();
	}

	public void OpenReview ()
	{
		Publish (new OpenScreenCommand () {
			ContentType = typeof(ReviewHomeViewModel)
		});
		OnClickCheatButton ();
	}

	public void CloseReview ()
	{
		Publish (new CloseTopLayerCommand ());
		OnClickCheatButton ();
	}

    /// <summary>
    /// Backup and restore both open the same dialog.
    /// </summary>
    public void BackupDb()
    {
        BackupRestoreView.ShowDialog();
        OnClickCheatButton();
    }

    public void RestoreDb()
    {
        BackupRestoreView.ShowDialog();
        OnClickCheatButton();
    }

    /// <summary>
    /// Creates a helper GameObject to run the download and reloads localization from the downloaded
    /// text; the helper object is not destroyed here.
    /// </summary>
    public void ReloadLocalize ()
	{
		GameObject go = new GameObject ();
		go.name = "CoroutineRunnner";
		CoroutineRunner runner = go.AddComponent<CoroutineRunner> ();
		runner.Download (UrlLocalize, (content) => {
			Singleton<Localize>.Instance.ReloadByString (content);
		});

	}

	/// <summary>
	/// Builds a text block of user info fields, ruby balances, total rainbow points (0 when there
	/// is no dungeon data) and build info, and shows it in the alert popup.
	/// </summary>
	public void ShowUserInfo ()
	{
		Dictionary<string, object> dicInfo = Service<UserInfoService>.Instance.UserInfo.GetDict ();
		dicInfo = Service<UserInfoService>.Instance.UserInfo.GetDict ();
		var all = string.Empty;
		foreach (var pair in dicInfo) {
			all += pair.Key + " : " + pair.Value + "\n";
		}

		foreach (var pair in dicInfo) {
			all += pair.Key + " : " + pair.Value + "\n";
		}

		UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
		all += "Bought Ruby : " + userMoney.BoughtRuby + "\n";
		all += "Free Ruby : " + userMoney.FreeRuby + "\n";

		// dungeon
		int totalRainbowPoint = 0;
		UserDungeonData userDungeonData = Service<DungeonService>.Instance.GetDungeonData();
		if(userDungeonData != null){
			totalRainbowPoint = userDungeonData.TotalRainbowPoint;
		}
		all += "~~Rainbow dungeon : " + totalRainbowPoint + "\n";
		all += "Build info : " +  VersionControl.BuildNumber + " - " + VersionControl.TimeBuild + "\n";

		Publish (new OpenPopupCommand () {
			ContentType = typeof(ErrorAlertViewModel),
			OnCreatedViewModel = (ViewModel vm) => {
				ErrorAlertViewModel alert = vm as ErrorAlertViewModel;
				if (alert != null) {
					alert.Condition = "User Info";
					alert.Stacktrace = all;
				}
			}
		});
		OnClickCheatButton ();
	}

	/// <summary>
	/// Toggles the shop info panel; the cheat panel toggles only when the shop info panel is being
	/// opened.
	/// </summary>
	public void ShowShopInfo()
	{
		if(!CheatShopConfig.ShopInfo.activeSelf)
		{
			CheatShopConfig.ShopInfo.SetActive(true);
			OnClickCheatButton();
		}
		else
		{
			CheatShopConfig.ShopInfo.SetActive(false);
		}
	}

	/// <summary>
	/// Shows a shop package's local user record together with the server's bought count.
	/// </summary>
	public void LoadShopInfo()
	{
		if(!string.IsNullOrEmpty(CheatShopConfig._InputShopMasterId.text))
		{
			// long.Parse throws on non-numeric text; only empty text gets the alert in the else
			// branch.
			long masterShopId = long.Parse(CheatShopConfig._InputShopMasterId.text);
			var master = Service<ShopService>.Instance.GetMasterShopPackage(masterShopId);
			if(master == null)
			{
				Publish(new OpenAlertPopupCommand{
					Content = "Invalid MasterId of Shop Package!"
				});
				return;
			}
			var user = Service<ShopService>.Instance.GetOrCreateUserByMaster(master);
            GetShopBoughtTimesRequest request = new GetShopBoughtTimesRequest()
            {
                packageId = masterShopId
            };
            Publish(new OpenWaitingPopupCommand());
            request.Request<GetAllBoughtTimesResponse>((res) =>
            {
                Publish(new CloseWaitingPopupCommand());
                // The local record's fields plus "Times on Server" are written as "Key : Value"
                // lines.
                var all = user.GetDict();
                all.Add("Times on Server", res.Times);
                string data = all.Aggregate(string.Empty, (current, pair) => current + String.Format("{0} : {1}\n", pair.Key, pair.Value));
                CheatShopConfig._TxtShopInfo.text = data;
            });
		} else {
			Publish(new OpenAlertPopupCommand{
				Content = "Please enter MasterId Shop Package"
			});
		}
	}

	// Seed
	private void TestSeed ()
	{		
		OnClickCheatButton ();
	}

	private void CloseAllLayer ()
	{
		Publish (new CloseAllLayerCommand ());
		OnClickCheatButton ();
	}

	/// <summary>
	/// Unloads unused assets, cleans the cache and forces a garbage collection.
	/// </summary>
	private void GC ()
	{
		Resources.UnloadUnusedAssets ();
		Caching.CleanCache ();
		System.GC.Collect ();
	}

    public void SellAllEquip ()
    {
        StartCoroutine(WaitForSellEquip ());
    }

    public void SellAllHero()
    {
        StartCoroutine(WaitForSellHero());
    }

    /// <summary>
    /// Sells equips in batches with a pause between requests.
    /// </summary>
    IEnumerator WaitForSellEquip ()
    {
        List<UserEquip> data = DataService<long, UserData>.Instance.GetAll<UserEquip>();
        var qu = new Queue<long>();
        foreach (var item in data)
        {
            // Only equips that are neither in use nor locked are queued.
            if (!item.IsUsed && !item.IsLock)
            {
                qu.Enqueue(item.Id);
            }
        }

        while (qu.Count > 0)
        {
            EquipSellRequest request = new EquipSellRequest();
            request.equipIds = new List<long>();
            // Each batch holds at most 50 ids, and one request goes out per second without waiting
            // for replies.
            for (int i = 0; i < 50 && i < qu.Count; i++)
            {
                if (qu.Count > 0)
                {
                    var id = qu.Dequeue();
                    request.equipIds.Add(id);
                }
            }
            request.Request(() =>
            {
            });
            yield return new WaitForSeconds(1);
        }

        Debug.Log("Sell All Done");
    }

    /// <summary>
    /// Sells heroes in batches with a pause between requests.
    /// </summary>
    IEnumerator WaitForSellHero()
    {
        List<UserHero> data = DataService<long, UserData>.Instance.GetAll<UserHero>();
        var qu = new Queue<long>();
        foreach (var item in data)
        {
            // Leaders, deck members and locked heroes are kept.
            if (!item.IsLeader && !item.IsInDeck && !item.IsLock)
            {
                qu.Enqueue(item.Id);
            }
        }

        while (qu.Count > 0)
        {
            HeroSellRequest request = new HeroSellRequest();
            request.HeroIds = new List<long>();
            // Batches of up to ten ids, one request every four seconds.
            for (int i = 0; i < 10; i++)
            {
                if (qu.Count > 0)
                {
                    var id = qu.Dequeue();
                    request.HeroIds.Add(id);
                }
            }
            request.Request(() =>
            {
            });
            yield return new WaitForSeconds(4);
        }

        Debug.Log("Sell All Done");
    }

    /// <summary>
    /// Deactivating the whole object also stops its Update, OnGUI and running coroutines.
    /// </summary>
    private void CloseCheater ()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Level defaults to the current level. Any field that fails to parse is sent as 0, because
    /// TryParse's result is not checked.
    /// </summary>
    private void CheatUserInfo ()
    {
        UserInfo user = Service<UserInfoService>.Instance.UserInfo;
        Prompter.ShowAndReset("CheatUserInfo")
                .AddField("level", user.Level)
                .AddField("exp", 0)
                .AddField("stamina", 0)
                .AddField("arenaKey", 0)
                .SetCallbackOk((dict) => {
            Dictionary<string,object> data = new Dictionary<string, object>();
            foreach (var item in dict)
            {
                var key = item.Key;
                var value = item.Value;
                int valueInt = 0;
                int.TryParse(value, out valueInt);
                data.Add(key, valueInt);
            }
            CheatUserInfoRequest request = new CheatUserInfoRequest()
            {
                Param = data
            };
            request.Request();
            }
        );
    }

    /// <summary>
    /// Unlike CheatUserInfo, int.Parse is used here, so a non-numeric field throws inside the
    /// callback and no request is sent.
    /// </summary>
    private void CheatUserMoney()
    {
        Prompter.ShowAndReset("CheatUserMoney")
                .AddField("Gold", 10000)
                .AddField("FreeRuby", 10000)
                .AddField("BoughtRuby", 10000)
                .AddField("Topaz", 1000)
                .AddField("Honor", 100)
                .AddField("CastlePoint", 0)
                .SetCallbackOk((dict) => {
            Dictionary<string, object> data = new Dictionary<string, object>();
            foreach(var item in dict)
            {
                var key = item.Key;
                var value = item.Value;
                data.Add(key, int.Parse(value));
            }
            CheatMoneyRequest request = new CheatMoneyRequest()
            {
                Param = data
            };
            request.Request();
        }
        );
    }
    /// <summary>
    /// Deletes the tutorial record and, once that is done, opens the screen where the tutorial
    /// runs; the rank-up and strengthen variants follow the same order.
    /// </summary>
    private void SellHeroTutorial()
    {
        Service<TutorialService>.Instance.DeleteTutorialStatus(TutorialDefine.SellHero, () => {
            Publish(new OpenScreenCommand()
            {
                ContentType = typeof(SellHeroViewModel)
            });
        });
        
    }

    private void RankUpTutorial()
    {
        Service<TutorialService>.Instance.DeleteTutorialStatus(TutorialDefine.RankUp, () => {
            Service<TutorialService>.Instance.RankUpTutorial(false);
        });
        
    }

    private void StrengthenTutorial()
    {
        Service<TutorialService>.Instance.DeleteTutorialStatus(TutorialDefine.Strengthen, () => {
            Publish(new OpenScreenCommand()
            {
                ContentType = typeof(HeroLevelUpViewModel)
            });
        });
    }

    /// <summary>
    /// Both variants set index 4 and trigger the move: the in variant after the popup is shown, the
    /// out variant before it is shown.
    /// </summary>
    private void OpenCastleRushTopIn()
    {
        Publish(new OpenPopupCommand()
        {
            ContentType = typeof(CastleRushTopPopupViewModel),
            AfterShow = (vm) =>
            {
                CastleRushTopPopupViewModel model = (CastleRushTopPopupViewModel)vm;
                model.CurrentIndex = 4;
                model.ExecuteMoveIn();
                model.MoveInSuccess = () =>
                {
                    Debug.Log("MoveInSuccess");
                };
            },
            AllowBack = false
        });
    }

    private void OpenCastleRushTopOut()
    {
        Publish(new OpenPopupCommand()
        {
            ContentType = typeof(CastleRushTopPopupViewModel),
            BeforeShow = (vm) =>
            {
                CastleRushTopPopupViewModel model = (CastleRushTopPopupViewModel)vm;
                model.CurrentIndex = 4;
                model.ExecuteMoveOut();
                model.MoveOutSuccess = () =>
                {
                    Debug.Log("MoveOutSuccess");
                };
            },
            AllowBack = false
        });
    }

    private void OverlimitTutorial()
    {
        Service<TutorialService>.Instance.DeleteTutorialStatus(TutorialDefine.Overlimit, () => {
            Publish(new OpenScreenCommand()
            {
                ContentType = typeof(HeroOverLimitNewViewModel)
            });
        });
    }

    private void CastleRushTutorial()
    {
        Service<TutorialService>.Instance.ResetAndCheck(TutorialDefine.CastleRush);
    }

    /// <summary>
    /// Starts a campaign battle with the first deck of the campaign deck list against a fixed
    /// chapter and mission; an empty deck list throws.
    /// </summary>
    public void TestBattleMissionStuckEndBattle()
    {
        var currentDeck = Service<UserBattleDeckService>.Instance.GetUserBattleDeckByBattleType(MasterBattleType.BattleCampaign);
        var listDeck = currentDeck.ListUserDeck;
        UserDeck deck = listDeck[0];
        BattleManager.Instance.InputBattleCampaign(DataService<long, MasterData>.Instance.Get<MasterChapter>(4), DataService<long, MasterData>.Instance.Get<MasterMission>(103), DifficultyType.Normal, 0);
        BattleManager.Instance.PlayBattleCampaign(deck);
    }

    /// <summary>
    /// Queues two messages each for the home and adventure map contexts, each passing onDone as the
    /// confirm callback.
    /// </summary>
    private void TestPendingActions()
    {
        Service<PendingActions>.Instance.AddAction(ActionContext.Home, (onDone) => {
            RequestHelper.ShowMessage(string.Empty, "Home done 1", Localize.Get("OK_BUTTON"), onDone);
        });
        Service<PendingActions>.Instance.AddAction(ActionContext.Home, (onDone) => {
            RequestHelper.ShowMessage(string.Empty, "Home done 2", Localize.Get("OK_BUTTON"), onDone);
        });

        Service<PendingActions>.Instance.AddAction(ActionContext.AdventureMap, (onDone) => {
            RequestHelper.ShowMessage(string.Empty, "Map done 1", Localize.Get("OK_BUTTON"), onDone);
        });
        Service<PendingActions>.Instance.AddAction(ActionContext.AdventureMap, (onDone) => {
            RequestHelper.ShowMessage(string.Empty, "Map done 2", Localize.Get("OK_BUTTON"), onDone);
        });
    }

    #endregion

    #endregion

    /// <summary>
    /// Toggles the hero config panel, closing the cheat panel only when opening it.
    /// </summary>
    private void AddHeroWithConfig(){
        if(!HeroConfig.activeInHierarchy){
            HeroConfig.SetActive(true);
            OnClickCheatButton();            
        }else{
            HeroConfig.SetActive(false);
        }
    }

    public void HeroConfigSave(){
        try
        {
            long heroId = long.Parse(CheatHeroConfig.MasterIdInput.text);
            int level = int.Parse(CheatHeroConfig.LevelInput.text);
            // Dropdown index 0 maps to rarity value 1 and index 5 to value 6.
            RarityType rarity = (RarityType)(CheatHeroConfig.RarityInput.value+1);
            int quantity = int.Parse(CheatHeroConfig.NumberInput.text);
            List<HeroCheat> lstHeroCheat = new List<HeroCheat>();
            HeroCheat heroCheat = new HeroCheat{
                heroId = heroId,
                level = level,
                rarity = rarity,
                quantity = quantity
            };
            lstHeroCheat.Add(heroCheat);   
            CheaterUserHeroRequest requestData = new CheaterUserHeroRequest();
            requestData.listHero = lstHeroCheat;
            requestData.Request(()=>{
                Publish(new OpenAlertPopupCommand()
                {
                    Content = "Success"
                });
            },(code)=>{
                Publish(new OpenAlertPopupCommand()
                {
                    Content = "Failed"
                });
            });
        }
        catch (Exception ex)
        {
            // Any parse failure shows the exception message in a retry popup, and nothing is sent.
            Publish(new OpenRetryPopupCommand(){Content = "Please input valid data\n" + ex.Message});
            return;
        }
    }

    public void HeroConfigCloseWithoutSave(){
        HeroConfig.SetActive(false);
    }

    /// <summary>
    /// Toggles the equip config panel without touching the cheat panel.
    /// </summary>
    private void AddEquipWithConfig(){

        if (!EquipConfig.activeInHierarchy) {
            EquipConfig.SetActive (true);
        } else {
            EquipConfig.SetActive (false);
        }
    }

    /// <summary>
    /// Sends numberInt separate add requests for the same master equip. An unknown id leaves equip
    /// null, and the resulting exception is shown like a parse error.
    /// </summary>
    public void EquipConfigSave(){
        try{
            int numberInt = int.Parse(CheatEquipConfig.EquipNumberInput.text);
            long idInt = long.Parse(CheatEquipConfig.EquipMasterIdInput.text);
            MasterEquip equip = Service<EquipService>.Instance.GetMasterEquipById(idInt);
    
            for (int i = 0; i < numberInt; i++)
            {
                EquipAddRequest request = new EquipAddRequest()
                {
                    masterEquipId = equip.Id,
                };
                request.Request(() => {
            
                }, (err) => {

                });
		    }
        }
        catch(Exception ex){
            Publish(new OpenRetryPopupCommand(){Content = "Please input valid data\n" + ex.Message});
			return;
        }
    }

    public void EquipConfigCloseWithoutSave(){
        EquipConfig.SetActive(false);
    }

    /// <summary>
    /// Each of these tutorial entries calls ResetAndCheck with its own tutorial id.
    /// </summary>
    private void GuildTutorial()
    {
		Service<TutorialService>.Instance.ResetAndCheck(TutorialDefine.Guild);
    }
	
    private void RaidTutorial()
    {
		Service<TutorialService>.Instance.ResetAndCheck(TutorialDefine.Raid);
    }

    private void ArenaTutorial()
    {
		Service<TutorialService>.Instance.ResetAndCheck(TutorialDefine.Arena);
    }

    private void DungeonTutorial()
    {
		Service<TutorialService>.Instance.ResetAndCheck(TutorialDefine.Dungeon);
    }

    private void CastleTowerTutorial()
    {
		Service<TutorialService>.Instance.ResetAndCheck(TutorialDefine.CastleTower);
    }

    private void AdventureTutorial()
    {
		Service<TutorialService>.Instance.ResetAndCheck(TutorialDefine.Adventure);
    }

    private void EditDeckTutorial()
    {
		Service<TutorialService>.Instance.ResetAndCheck(TutorialDefine.EditDeck);
    }

    private void GachaTutorial()
    {
		Service<TutorialService>.Instance.ResetAndCheck(TutorialDefine.Gacha);
    }

	/// <summary>
	/// Deletes the guerrilla tutorial status and sets the stored story time setting to 0.
	/// </summary>
	private void ResetGuerrillaTutorial()
	{
		Service<TutorialService>.Instance.DeleteTutorialStatus(TutorialDefine.Guerrilla);
		Service<SettingService>.Instance.UpdateSetting((s)=>{ s.ShowGuerrillaStoryTime = 0L; });
	}

	private void ResetRaidTutorial()
	{
		Service<TutorialService>.Instance.DeleteTutorialStatus(TutorialDefine.Raid, () => {
            Debug.Log("Success");
		});
    }

    private void ResetTownerTutorial()
    {
        Service<TutorialService>.Instance.DeleteTutorialStatus(TutorialDefine.CastleTower, () => {
            Debug.Log("Success");
        });
    }

	/// <summary>
	/// Shows the common loading popup, runs its percent from 0 to 100 with Runner.UpdateValue, then
	/// closes it 0.2 later.
	/// </summary>
	void ShowLoadingCommon ()
	{
		Publish (new OpenPopupCommand {
			ContentType = typeof (LoadingCommonPopupViewModel),
			AllowBack = false,
			AfterShow = (m) =>
			{
				var model = (LoadingCommonPopupViewModel)m;
				model.LoadingText = "Loading";
				Runner.UpdateValue(0, 100, 2, (value) =>
				{
					model.Percent = value;
				}, () =>
				{
					Runner.Delay(0.2f, ()=>
					{
						Publish (new ClosePopupCommand {
							ContentType = typeof (LoadingCommonPopupViewModel)
						});
					});
				});
			}
		});
	}

    /// <summary>
    /// Chooses the popup by count and type: an empty list shows nothing, and more than one reward
    /// always uses the multiple-reward popup.
    /// </summary>
    public void ShowRewardRecieve (List<RecieveReward> rewards)
    {
        if (rewards.Count <= 0) {
			return;
		}
        
		// Open popup
		if (rewards.Count > 1) {
			Publish (new OpenPopupCommand {
				ContentType = typeof (ShowMultipleRewardViewModel),
				OnCreatedViewModel = (ViewModel viewModel) => {
					var popupViewModel = (ShowMultipleRewardViewModel)viewModel;
					popupViewModel.ListRewardData = rewards;
					popupViewModel.ExecuteLoadRewardData ();
				}
			});
			return;
		}

		RecieveReward reward = rewards [0];
		// A single reward that is not hero, equip or material still uses the multiple-reward
		// popup.
		if (reward.Type != RewardType.Hero && reward.Type != RewardType.Equip && reward.Type != RewardType.Material) {
			Publish (new OpenPopupCommand {
				ContentType = typeof (ShowMultipleRewardViewModel),
				OnCreatedViewModel = (ViewModel viewModelObject) => {
					var popupViewModel = (ShowMultipleRewardViewModel)viewModelObject;
					popupViewModel.ListRewardData = rewards;
					popupViewModel.ExecuteLoadRewardData ();
				}
			});
		} else if (reward.Type == RewardType.Equip || reward.Type == RewardType.Material) {
			Publish (new OpenPopupCommand {
				ContentType = typeof (ShowItemRewardViewModel),
				OnCreatedViewModel = (ViewModel viewModelObject) => {
					var popupViewModel = (ShowItemRewardViewModel)viewModelObject;
					popupViewModel.Rewards = rewards;
					popupViewModel.RewardType = reward.Type;
				}
			});
		} else if (reward.Type == RewardType.Hero) {
			// A single hero reward opens the new-hero screen, and BeforeShow closes the newbie
			// quest first.
			Publish (new OpenScreenCommand {
                ContentType = typeof (ShowNewHeroViewModel),
                BeforeShow = model => {
                    Publish(new CloseNewbieQuestCommand());
                },
                OnCreatedViewModel = (vm) => {
					var showNewHero = vm as ShowNewHeroViewModel;
					if (showNewHero != null) {
                        showNewHero.UserHero = (UserHero)reward.Reward;
					}
				}
			});
		}
    }

    private void SkipGuideForFeatures()
    {
        Service<TutorialService>.Instance.SkipGuideForFeatures();
    }

	/// <summary>
	/// Sends every command through the kernel instance.
	/// </summary>
	void Publish (object evt)
	{
		uFrameKernelExtensions.Publish (uFrameKernel.Instance, evt);
    }
    /// <summary>
    /// Sums file sizes per resource sub type for the files present on disk, then logs them largest
    /// first.
    /// </summary>
    void ResourceSizeStat()
    {
        Dictionary<ResourceSubTypeEnum, long> dict = new Dictionary<ResourceSubTypeEnum, long>();
        var all = DataService<long, MasterData>.Instance.GetAll<MasterResource>();
        foreach (var item in all)
        {
            var type = item.ResourceSubType;
            var path = PathHelper.GetResourcePath(item);
            if (File.Exists(path))
            {
                long length = new FileInfo(path).Length;
                long current = dict.ContainsKey(type) ? dict[type] : 0;
                long total = current + length;
                dict[type] = total;
            }
        }

        StringBuilder sb = new StringBuilder();
        long sumSize = 0;
        foreach (var item in dict.OrderByDescending(x => x.Value))
        {
            sumSize += item.Value;
            sb.AppendLine(string.Format("{0} - {1}", item.Key, ToMb(item.Value)));
        }
        // The total goes at the top even though it is summed last.
        sb.Insert(0, string.Format("Total: {0} MB\n\n", ToMb(sumSize)));
        Debug.LogError(sb.ToString());
    }

    /// <summary>
    /// 5,242,880 bytes gives 5. Multiplying by 1f first makes the division floating point, so
    /// 1,572,864 gives 1.5 rather than 1.
    /// </summary>
    float ToMb(long totalBytes)
    {
        return totalBytes * 1f / 1024 / 1024;
    }

	void ShowLogFile()
	{
		var queue = Logger.LogFileContentQueue();
		AlertCheater.ShowLog(queue);
	}

	void ResetToTitleScreen ()
	{
		SystemUtil.Reset ();
	}

    public void ResetStoryVoiceSetting ()
    {
        Service<SettingService>.Instance.UpdateSetting(setting => {
            setting.DownloadStoryVoice = false;
        });
    }

    public void ForceUpdateData()
    {
        Service<MaintenanceService>.Instance.OnForceUpdateData();
    }

    /// <summary>
    /// Reads the single UserQuest and writes it back unchanged.
    /// </summary>
    void TestQuest()
    {
        var userQuest = DataService<long, UserData>.Instance.GetOne<UserQuest>();
        DataService<long, UserData>.Instance.Put(userQuest, null);
    }

    public void TestActionCallback(Action callback)
    {
        Debug.LogError("start wait");
        this.Delay(5, callback);
    }

    /// <summary>
    /// Buys the first ruby package for the current device type, logging success or error.
    /// </summary>
    public void TestIAP()
    {
        var masters = DataService<long, MasterData>.Instance.GetAll<MasterRubyPackage>();
        var pack = masters.FirstOrDefault(x => x.DeviceType == VersionControl.GetDeviceType());
        if(pack != null)
        {
            IAPManager.Instance.PurchaseProduct(pack.PackageCode, (data) => {
                Debug.LogError("Success: " + data.UserIapId);
            }, (data) => {
                Debug.LogError("Error: " + data.Message);
            });
        }
    }

    void ResetGuideGuild()
    {
        Service<TutorialService>.Instance.DeleteTutorialStatus(TutorialDefine.Guild);
    }

    /// <summary>
    /// Passes itself as the completion callback, so each completed request sends another one.
    /// </summary>
    void TestApiContinuously()
    {
        SyncResourceRequest request = new SyncResourceRequest()
        {
            Segment = 0,
            DeviceType = VersionControl.GetDeviceType()
        };

        request.Request(TestApiContinuously);
    }

    /// <summary>
    /// Queues at most the first 1000 resource records and logs progress as current over total.
    /// </summary>
    void StartDownload()
    {
        var queue = new Queue<DownloadInfo>();
        int count = 0;
        var all = DataService<long, MasterData>.Instance.GetAll<MasterResource>();
        foreach (var item in all)
        {
            DownloadInfo info = new DownloadInfo()
            {
                Id = item.Id + "",
                Url = ApiSetting.GetResourceUrl(item.ResourceUrl),
                Filename = item.FileName,
                Checksum = item.Checksum
            };

            queue.Enqueue(info);
            count++;
            if (count >= 1000)
            {
                break;
            }
        }

        DownloadManager.Instance.Download(queue, () =>
        {
            Debug.Log("Success all");
        }, (current, total) =>
        {
            Debug.Log(string.Format("{0}/{1}", current, total));
        });
    }

    /// <summary>
    /// Downloads only the first resource record.
    /// </summary>
    void DownloadOneFile()
    {
        var item = DataService<long, MasterData>.Instance.GetOne<MasterResource>();
        DownloadInfo info = new DownloadInfo()
        {
            Id = item.Id + "",
            Url = ApiSetting.GetResourceUrl(item.ResourceUrl),
            Filename = item.FileName,
            Checksum = item.Checksum
        };

        DownloadManager.Instance.Download(info, () =>
        {
            Debug.Log("DownloadOneFile Success");
        });
    }

    void StopDownload()
    {
        DownloadManager.Instance.Stop(() =>
        {
            Debug.Log("Stop success");
        });
    }

    void PauseDownload()
    {
        DownloadManager.Instance.Pause(true);
    }

    void ResumeDownload()
    {
        DownloadManager.Instance.Pause(false);
    }

    void BackgroundDownload()
    {
        DownloadManager.Instance.DownloadInBackground(true);
    }

    void NormalDownload()
    {
        DownloadManager.Instance.DownloadInBackground(false);
    }

    void ShowHeroRankingScreen()
    {
        var openScreenCmd = new OpenScreenCommand()
        {
            ContentType = typeof(HeroRankingScreenViewModel),
            BeforeShow = (model) =>
            {
                var vm = (HeroRankingScreenViewModel)model;
                vm.IsArenaRanking = true;
            }
        };
        Publish(openScreenCmd);
    }

    /// <summary>
    /// Loads every dependency resource and logs when all of them have loaded.
    /// </summary>
    void TestDependency()
    {
        var list = DataService<long, MasterData>.Instance.GetAll<MasterResource>()
            .Where(AssetManager.IsDependency)
            .ToList();
        HashSet<long> set = new HashSet<long>();
        foreach (var master in list)
        {
            set.Add(master.Id);
        }
        Debug.LogError("Total: " + set.Count);

        foreach (var master in list)
        {
            var id = master.Id;
            AssetManager.Instance.LoadPrefab(id, (obj) =>
            {
                // Each id is removed as its load completes; a second completion for the same id
                // logs it as not found, and success is logged when the set empties.
                if (!set.Remove(id))
                {
                    Debug.LogError("Id not found: " + id);
                }
                if (set.Count == 0)
                {
                    Debug.LogError("Success all");
                }
            });
        }
    }

    /// <summary>
    /// Takes the first dependency resource and logs asset stats before loading, after loading and
    /// after unloading; First throws when there is none.
    /// </summary>
    void TestUnloadDependency()
    {
        var dependency = DataService<long, MasterData>.Instance.GetAll<MasterResource>()
            .First(AssetManager.IsDependency);
        AssetManager.Instance.LogStats();

        var id = dependency.Id;
        AssetManager.Instance.LoadPrefab(id, (obj) =>
        {
            Debug.Log("Load success: " + id);
            AssetManager.Instance.LogStats();
            AssetManager.Instance.UnloadPrefab(dependency.Id);
            Debug.Log("Unload success");
            AssetManager.Instance.LogStats();
        });
    }

    void TestUnloadDependency2()
    {
        // Maps each DEPENDENCY-type resource id to the set of dependency resources that list it
        // among their own dependencies.
        var dependentDependency = new Dictionary<long, HashSet<long>>();
        foreach (var item in DataService<long, MasterData>.Instance.GetAll<MasterResource>())
        {
            if (item.ResourceSubType == ResourceSubTypeEnum.DEPENDENCY)
            {
                HashSet<long> dependents;
                dependentDependency.TryGetValue(item.Id, out dependents);
                if (dependents == null)
                {
                    dependents = new HashSet<long>();
                    dependentDependency.Add(item.Id, dependents);
                }
            }
        }

        var listDependency = DataService<long, MasterData>.Instance.GetAll<MasterResource>()
            .Where(AssetManager.IsDependency)
            .ToList();
        foreach (var item in listDependency)
        {
            foreach (var dependency in item.DependencyResources)
            {
                HashSet<long> dependents;
                if (dependentDependency.TryGetValue(dependency.Id, out dependents))
                {
                    dependents.Add(item.Id);
                }
            }
        }

        // Picks the first shared dependency with at least two dependents and loads two of them one
        // after the other, then unloads them in the same order, logging stats at each step; First
        // throws when no dependency is shared.
        var all = dependentDependency.First(x => x.Value.Count > 1);
        var id1 = all.Value.First();
        var id2 = all.Value.First(x => x != id1);
        AssetManager.Instance.LogStats();
        AssetManager.Instance.LoadPrefab(id1, (obj1) =>
        {
            Debug.Log("Load id1 success: " + id1);
            AssetManager.Instance.LogStats();
            AssetManager.Instance.LoadPrefab(id2, (obj2) =>
            {
                Debug.Log("Load id2 success: " + id2);
                AssetManager.Instance.LogStats();
                AssetManager.Instance.UnloadPrefab(id1);
                Debug.Log("Unload id1 success");
                AssetManager.Instance.LogStats();
                AssetManager.Instance.UnloadPrefab(id2);
                Debug.Log("Unload id2 success");
                AssetManager.Instance.LogStats();
            });
        });
    }

    void DownloadAllResources()
    {
        Service<MasterResourceService>.Instance.DownloadForCheater();
    }

    void ShowIdfa()
    {
        Debug.LogError("Idfa: " + Singleton<NativeHandler>.Instance.GetIdfa());
    }

    void ShowGuerrillaShop()
    {
        Publish(new OpenScreenCommand()
        {
            ContentType = typeof(GuerrillaShopViewModel)
        });
    }

    /// <summary>
    /// Rewrites the local guerrilla shop master so its window starts at 0 and ends 120 * 1000 after
    /// the current timestamp.
    /// </summary>
    void TestGuerrillaTime()
    {
        var current = DataService<long, MasterData>.Instance.GetOne<MasterGuerrillaShop>();
        current.StartTime = 0;
        current.EndTime = TimeUtil.CurrentTimeStamp() + 120 * 1000;
        DataService<long, MasterData>.Instance.Put(current, null);
    }

    /// <summary>
    /// Asks for confirmation, clears user data, then quits once the message is dismissed.
    /// </summary>
    void ResetUserData()
    {
        RequestHelper.Confirm("Reset user data?", () => {
            DataTools.ClearUserData();
            RequestHelper.ShowMessage("Success", Application.Quit);
        });
    }

    ExportResourcePopup _exportResourcePopup;
    /// <summary>
    /// Created on first access by cloning the prefab under this object, then reused.
    /// </summary>
    public ExportResourcePopup ExportResourcePopup
    {
        get
        {
            if(_exportResourcePopup == null)
            {
                _exportResourcePopup = UIUtil.Clone("Cheater/ExportResourcePopup", gameObject).GetComponent<ExportResourcePopup>();
            }
            return _exportResourcePopup;
        }
    }

    void ExportResource()
    {
        ExportResourcePopup.gameObject.SetActive(true);
    }

    #region For reset last login
    void ShowResetLastLogin()
    {
        Utilities.SetActive(ResetLastLoginPanel, true);
    }
    /// <summary>
    /// Parses the day count, hides both panels and sends it; a non-numeric entry throws before
    /// anything changes.
    /// </summary>
    public void CheatResetLastLogin()
    {
        if (txtInputDayReset != null)
        {
            int day = 90;
            try
            {
                day = int.Parse(txtInputDayReset.text);
            }
            catch (Exception)
            {
                throw;
            }
            OnClickCheatButton();
            Utilities.SetActive(ResetLastLoginPanel, false);

            CheatResetLastLoginRequest request = new CheatResetLastLoginRequest()
            {
                Day = day
            };
            request.Request();
        }
    }
    #endregion

    #region For cheat arena point
    [Header("For cheat arena point")]
    public GameObject CheatArenaPanel;
    public InputField txtInputPointArena;
    void ShowCheatArenaPanel()
    {
        Utilities.SetActive(CheatArenaPanel, true);
    }
    /// <summary>
    /// Same flow as CheatResetLastLogin, with an arena point value.
    /// </summary>
    public void CheatArenaPoint()
    {
        if (txtInputPointArena != null)
        {
            int point = 1000;
            try
            {
                point = int.Parse(txtInputPointArena.text);
            }
            catch (Exception)
            {
                throw;
            }
            OnClickCheatButton();
            Utilities.SetActive(CheatArenaPanel, false);

            CheatArenaPointRequest request = new CheatArenaPointRequest()
            {
                Point = point
            };
            request.Request();
        }
    }
    #endregion

    /// <summary>
    /// Logs two fixed dates and what TimeHelper.IsBiggerByMonth returns for them.
    /// </summary>
    public void TestTime()
    {
        DateTime time1 = new DateTime(2018, 2, 1);
        DateTime time2 = new DateTime(2018, 3, 15);
        Debug.LogError(time1);
        Debug.LogError(time2);
        Debug.LogError(TimeHelper.IsBiggerByMonth(time1, time2));

    }
    #region For cheat buy passbonus

    void ShowCheatPassbonusDate()
    {
        Utilities.SetActive(CheatPassbonusDatePanel, true);
    }
    /// <summary>
    /// Sends the typed text unchanged, and only when it is not empty.
    /// </summary>
    public void CheatPassbonusDate()
    {
        if (txtInputDate != null && txtInputDate.text.Length > 0)
        {
            OnClickCheatButton();
            Utilities.SetActive(CheatPassbonusDatePanel, false);

            CheatPassBonusDateRequest request = new CheatPassBonusDateRequest()
            {
                BoughtTimeDate = txtInputDate.text
            };
            request.Request();
        }
    }

	void EnableAllPassBonus()
	{
		var all = DataService<long, MasterData>.Instance.GetAll<MasterPassBonus>();
		all.ForEach(x =>
		{
			x.StartDate = TimeUtil.CurrentTimeStamp();
			// Each window opens now and closes 10 * 86400000 later, in TimeUtil's timestamp units.
			x.EndDate = x.StartDate + 10 * 86400000L;
		});

        // The first three masters get tabs One, Two and Three; any further ones keep their tab.
        if (all.Count > 0)
        {
			all[0].Tab = PassBonusTab.One;
        }

		if (all.Count > 1)
		{
			all[1].Tab = PassBonusTab.Two;
		}

		if (all.Count > 2)
		{
			all[2].Tab = PassBonusTab.Three;
		}

		// Written back to the local master data store, not to the server.
		DataService<long, MasterData>.Instance.PutList(all, null);
	}
    #endregion

}
