/*
 * Init brings up the game's services at startup. It reaches singleton and service instances in a
 * fixed order and calls their Init or Load methods. It then re-registers a listener that keeps the
 * deck list in step with user data. Unless isNotifyDone is false, it finally hands
 * Runner.UpdateUntil a condition on IAPManager and an action that publishes InitDoneCommand.
 */
using UnityEngine;
using uFrame.Kernel;

public class InitialService : InitialServiceBase
{
	/// <summary>
	/// Static, so a later Init call can remove the listener that an earlier call registered.
	/// </summary>
	private static EventListener _eventListener;

	public InitialService()
	{
	}

	public static void Init(bool isNotifyDone = true)
	{
		Service<TempData>.Instance.Init();
		BaseRequest.DisableLoadingAll = false;
		// Several locals are only assigned from Instance. Of them, only instance8, instance9,
		// instance10 and instance13 are used further down.
		TimeManager instance = Singleton<TimeManager>.Instance;
		DBManager instance2 = Singleton<DBManager>.Instance;
		HeroService instance3 = Service<HeroService>.Instance;
		UserFormationService instance4 = Service<UserFormationService>.Instance;
		UserDeckService instance5 = Service<UserDeckService>.Instance;
		UserBattleDeckService instance6 = Service<UserBattleDeckService>.Instance;
		Service<UserChapterService>.Instance.Init();
		MiscService instance7 = Service<MiscService>.Instance;
		Service<DungeonService>.Instance.Init();
		Service<TowerService>.Instance.Init();
		ArenaService instance8 = Service<ArenaService>.Instance;
		NotificationService instance9 = Service<NotificationService>.Instance;
		UserInfoService instance10 = Service<UserInfoService>.Instance;
		LobbyService instance11 = Service<LobbyService>.Instance;
		LogBattleService instance12 = Service<LogBattleService>.Instance;
		DocumentaryService instance13 = Service<DocumentaryService>.Instance;
		Service<GAResourceService>.Instance.Load();
		Service<StatusBarService>.Instance.Load();
		Service<UnlockFeatureService>.Instance.Load();
		Service<BadgeNumService>.Instance.Load();
		instance13.InitLocalBadge();
		Service<MailService>.Instance.Init();
		Service<QuestService>.Instance.Init();
		Service<HeroService>.Instance.Init();
	    Service<EquipService>.Instance.Init();
        Service<UserFriendService>.Instance.InitEventData();
		// The old listener is removed before a new one is added, so repeated Init calls do not
		// stack deck listeners. On the first call the field is still null.
		DataService<long, UserData>.Instance.RemoveListener(_eventListener);
		_eventListener = DataService<long, UserData>.Instance.OnDataChange<UserDeck>(delegate(UserDeck _)
		{
			// The changed UserDeck passed in is ignored; the whole UserDeck list is fetched again
			// and assigned.
			Service<UserDeckService>.Instance.UserDecks = DataService<long, UserData>.Instance.GetAll<UserDeck>();
		});
		instance9.RegisterRemotePush();
	    instance10.CheckEndDate();
        Service<UserInfoService>.Instance.InitStamina();
        Singleton<GameManager>.Instance.Init();
		instance8.InitUserGrade();
		// With isNotifyDone false, all services are still set up, but this call never publishes
		// InitDoneCommand.
		if (isNotifyDone)
		{
			// IsProcessPendingSuccess is given as the condition and the InitDoneCommand publish
			// through the kernel as the action.
			Runner.UpdateUntil(() => IAPManager.Instance.IsProcessPendingSuccess, () =>  uFrameKernelExtensions.Publish(uFrameKernel.Instance, new InitDoneCommand()));	
		}
	}
}
