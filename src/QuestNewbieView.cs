/*
 * Drives the newbie-quest panel: it mirrors the bound QuestNewbie view model into text, images and
 * buttons, and turns taps into server requests or navigation commands. The uFrame change callbacks
 * refresh single widgets, while LoadData reloads the quest and recomputes the collect-all state,
 * the go-to button and the reward preview. AfterBind opens the detail panel and sets _isInited, so
 * the later OnEnable and VisibleChanged calls only reload once binding is done. Claiming a reward
 * snapshots QuantityData first and diffs it after the response, so the popup also lists gains the
 * response did not report. The go-to button runs the cached questGuide through a maintenance check
 * before it opens the target screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;

using UnityEngine.UI; 

public class QuestNewbieView : QuestNewbieViewBase
{
    /// <summary>
    /// Format for the progress label: the first argument is the current value and the second the
    /// maximum, so 3 of 10 reads "3/10".
    /// </summary>
    public const string ProgressNumFormat = "{0}/{1}";

	public UnityEngine.UI.Text QuestName;
	public UnityEngine.UI.Text QuestDescription;
    public UnityEngine.UI.Text QuestProgressNum;
    public UnityEngine.UI.Text QuestRewardName;
	public UnityEngine.UI.Text QuestRewardNum;
	public UnityEngine.UI.Text QuestRewardAll;
	public UnityEngine.UI.Text QuestNewbieEasyCount;
	public UnityEngine.UI.Text QuestNewbieNormalCount;
	public UnityEngine.UI.Text QuestNewbieHardCount;

	public GameObject QuestDetailPanel;
	public GameObject AllQuestProgess;
	public GameObject AllRewardReview;

	public GameObject CheckEasy;
	public GameObject CheckNormal;
	public GameObject CheckHard;

	public Animator PanelButton;

	public Image RewardAllImg;
	public Image RewardImg;
	public Image ProgressBar;
	public Image ThumbnailImage;

	public Sprite DefaultRewardSprite;
	public GameObject Collect;
	public GameObject GoToQuest;
	public GameObject CollectAll;

	public StatusBarView StatusBar;


	/// <summary>
	/// Becomes true only at the end of AfterBind. Until then OnEnable and VisibleChanged leave the
	/// data and the panels alone.
	/// </summary>
	private bool _isInited = false;
	/// <summary>
	/// Guide target worked out by the last LoadData that had quest data. GoToQuestDestination reads
	/// it.
	/// </summary>
	private QuestGuideType questGuide;

	/// <summary>
	/// The reward-preview mode last passed to LoadAllRewardReview. LoadData reuses it so a refresh
	/// keeps the chosen preview.
	/// </summary>
	private QuestMode rewardQuestMode = QuestMode.Easy;

	public override void CurrentConditionValueChanged(int arg1)
	{
		// The view model still holds the other side of the ratio, so each half of the pair reads
		// it from there. With a max of 0, the float division gives Infinity, or NaN for 0/0,
		// instead of throwing.
		QuestProgressNum.text = string.Format(ProgressNumFormat, arg1, QuestNewbie.MaxConditionValue);
		ProgressBar.fillAmount = arg1 * 1f / QuestNewbie.MaxConditionValue;
	}

	public override void MaxConditionValueChanged(int arg1)
	{
		QuestProgressNum.text = string.Format(ProgressNumFormat, QuestNewbie.CurrentConditionValue, arg1);
		ProgressBar.fillAmount = QuestNewbie.CurrentConditionValue * 1f / arg1;
	}

	public override void QuestDescriptionChanged(string arg1)
	{
		SetText(QuestDescription, arg1);
	}

	public override void QuestNameChanged(string arg1)
	{
		// Reads the name from the view model rather than from arg1.
		SetText(QuestName, QuestNewbie.QuestName);
	}

	public override void RewardNameChanged(string arg1)
	{
		SetText(QuestRewardName, arg1);
		// The thumbnail is reloaded from the view model's ThumbnailId whenever the reward name
		// changes. RewardAllNameChanged does the same.
		LoadSprite (QuestNewbie.ThumbnailId, ThumbnailImage);
	}

	public override void RewardNumChanged(string arg1)
	{
		SetText(QuestRewardNum, arg1);
	}

	public override void RewardAllNameChanged(string arg1)
	{
		base.RewardAllNameChanged(arg1);
		SetText (QuestRewardAll, arg1);
		LoadSprite (QuestNewbie.ThumbnailId, ThumbnailImage);
	}

	public override void StatusChanged(QuestStatus arg1)
	{
		base.StatusChanged(arg1);
		// Collect shows only when the quest is cleared but unclaimed. GoToQuest shows for None and
		// Processing. A claimed quest hides both. LoadData can later hide GoToQuest again when the
		// quest has no guide.
		switch (arg1)
		{
		case QuestStatus.None:
			Collect.SetActive (false);
			GoToQuest.SetActive (true);
			break;
		case QuestStatus.Processing:
			Collect.SetActive (false);
			GoToQuest.SetActive (true);
			break;
		case QuestStatus.ClearNotReceivedReward:
			Collect.SetActive (true);
			GoToQuest.SetActive (false);
			break;
		case QuestStatus.ClearReceivedReward:
			Collect.SetActive (false);
			GoToQuest.SetActive (false);
			break;
		default:
			// Any status outside these four throws instead of leaving the buttons as they were.
			throw new ArgumentOutOfRangeException("arg1");
		}
	}

	public void RefeshRewardIcon()
	{
		// Sets the default sprite right away, so the old icon is not left showing while the
		// asynchronous load runs. The loaded sprite replaces it in the callback.
		RewardImg.sprite = DefaultRewardSprite;
		LoadSprite (QuestNewbie.RewardIconId, RewardImg);
	}

	public void GoToQuestDestination()
	{
		// Uses the guide cached by LoadData. If LoadData has not run since binding, this is the
		// field's default value.
		GoToQuestGuide(questGuide);
	}

	public void GoToQuestGuide(QuestGuideType type)
	{
		// For any real target, the newbie-quest view is closed first. This happens even if the
		// maintenance check that follows then blocks the target screen.
		if (QuestGuideType.None != type)
		{
			Publish(new CloseNewbieQuestCommand());
		}

		switch (type)
		{
		case QuestGuideType.None:
			break;
		// Every case goes through CheckMaintenanceFeature with its feature constant, and the
		// navigation happens only inside the callback it is given.
		case QuestGuideType.Adventure:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.ADVENTURE_MISSION, () =>
            {
                this.Publish(new OpenScreenCommand { ContentType = typeof(AdventureMapViewModel), ShowLoading = true });
            });
			break;

		case QuestGuideType.CastleTower:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.ADVENTURE_TOWER, () =>
            {
                this.Publish(new OpenScreenCommand { ContentType = typeof(CastleTowerViewModel) });
            });
			break;
		case QuestGuideType.Arena:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.BATTLE_ARENA, () =>
            {
                // When no master arena data is loaded, nothing opens, even after the maintenance
                // check has passed.
                if (Service<ArenaService>.Instance.MasterArena == null)
                    return;

                this.Publish(new OpenScreenCommand { ContentType = typeof(ArenaViewModel) });
            });
			break;
		case QuestGuideType.Dungeon:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.ADVENTURE_DUNGEON, () =>
            {
                this.Publish(new OpenScreenCommand
                {
                    ContentType = typeof(AdventureDungeonViewModel),
                    OnCreatedViewModel = (model) =>
                    {
                        var vm = (AdventureDungeonViewModel)model;
                        // The dungeon screen is opened preset to the weekly dungeon with every
                        // reward type.
                        vm.DungeonType = DungeonType.Weekly;                        
                        vm.DungeonRewardType = DungeonRewardType.All;
                    }
                });
            });
			break;
		case QuestGuideType.CastleRush:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.BATTLE_RUSH, () =>
            {
                var action = new OpenCastleRushAction();
                action.Execute(null);
            });
			break;
		case QuestGuideType.Raid:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.BATTLE_RAID, () =>
            {
                this.Publish(new OpenScreenCommand { ContentType = typeof(RaidMenuViewModel) });
            });
			break;
		case QuestGuideType.Formation:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_FORMATION, () =>
            {
                this.Publish(new OpenScreenCommand
                {
                    ContentType = typeof(FormationSpineViewModel),
                    OnCreatedViewModel = (vm) =>
                    {
                        FormationSpineViewModel viewModelObject = (FormationSpineViewModel)vm;
                        // The formation screen starts on the user's current deck, taken from
                        // UserBattleDeckService when the view model is created.
                        viewModelObject.UserDeck = Service<UserBattleDeckService>.Instance.GetCurrentDeck();
                    }
                });
            });
			break;
		case QuestGuideType.Guild:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.GUILD, () =>
            {
                var actions = new OpenGuildScreenAction();
                actions.Execute(null);
            });
			break;
		case QuestGuideType.GachaShop:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.GACHA, () =>
            {
                this.Publish(new OpenScreenCommand { ContentType = typeof(GachaViewModel) });
            });
			break;
		case QuestGuideType.LevelUpHero:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_STRENGTHEN, () =>
            {
                this.Publish(new OpenScreenCommand { ContentType = typeof(HeroLevelUpViewModel) });
            });
			break;
		case QuestGuideType.RankUpHero:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_EVOL, () =>
            {
                this.Publish(new OpenPopupCommand { ContentType = typeof(HeroStrengthenMenuViewModel) });
            });
			break;
		case QuestGuideType.LevelUpEquip:
		// Both equipment targets open the same equipped-hero screen in Strengthen use case, with a
		// localized title.
		case QuestGuideType.RankUpEquip:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.EQUIP_STRENGTHEN, () =>
            {
                this.Publish(new OpenScreenCommand
                {
                    ContentType = typeof(EquippedHeroViewModel),
                    OnCreatedViewModel = (vm) =>
                    {
                        var viewModelObject = vm as EquippedHeroViewModel;
                        viewModelObject.UseCase = BagOfEquipUseCase.Strengthen;
                    },
                    Title = Localize.Get("EquipLevelUp")
                });
            });
			break;
		case QuestGuideType.GachaHero:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.GACHA, () =>
            {
                // DefaultGroupSelect is static and set before the screen opens, so the gacha view
                // can read it. The plain GachaShop case does not set it and leaves whatever value
                // it had.
                GachaViewModel.DefaultGroupSelect = GachaGroupSelect.Hero;
                this.Publish(new OpenScreenCommand { ContentType = typeof(GachaViewModel) });
            });
			break;
		case QuestGuideType.GachaEquip:
            Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.GACHA, () =>
            {
                GachaViewModel.DefaultGroupSelect = GachaGroupSelect.Equip;
                this.Publish(new OpenScreenCommand { ContentType = typeof(GachaViewModel) });
            });
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Maps the current quest's master condition to a guide target by nesting on condition type,
	/// then sub-type. For example, DoSomething with Strengthen and Equip gives LevelUpEquip, and
	/// Collect of Character gives GachaShop. Any combination not listed returns None, which hides
	/// GoToQuest.
	/// </summary>
	public QuestGuideType GetQuestGuide(long conditionID)
	{
		// The condition is looked up from QuestNewbie.MasterQuestData.Condition, not from the
		// conditionID argument.
		var condition = DataService<long, MasterData>.Instance.Get<MasterQuestCondition>(QuestNewbie.MasterQuestData.Condition);
		if (condition.ConditionType == QuestConditionType.Other)
		{
			switch (condition.OtherType)
			{
				case QuestOtherType.GoToMissionYWithModeX:
					if (condition.BattleType == QuestBattleType.Adventure)
						return QuestGuideType.Adventure;
					else if (condition.BattleType == QuestBattleType.CastleTower)
						return QuestGuideType.CastleTower;
					// A GoToMissionYWithModeX condition with any other battle type falls through
					// to None.
					break;

				case QuestOtherType.StrengthenNBattleFormation:
					return QuestGuideType.Formation;

				case QuestOtherType.JoinGuild:
					return QuestGuideType.Guild;
			}
		}
		else if (condition.ConditionType == QuestConditionType.Collect)
		{
			if (condition.ConditionTypeCollectObject == QuestConditionTypeCollectObject.Character)
				return QuestGuideType.GachaShop;
		}
		else if (condition.ConditionType == QuestConditionType.DoSomething)
		{
			if (condition.DoSomethingType == QuestDoSomethingType.ChangeBattleFormation)
				return QuestGuideType.Formation;
			else if (condition.DoSomethingType == QuestDoSomethingType.Strengthen)
			{
				if (condition.StrengthenType == QuestStrengthenType.Character)
					return QuestGuideType.LevelUpHero;
				else if (condition.StrengthenType == QuestStrengthenType.Equip)
					return QuestGuideType.LevelUpEquip;
			}
			else if (condition.DoSomethingType == QuestDoSomethingType.Rankup)
			{
				if (condition.Rankup == QuestRankup.Character)
					return QuestGuideType.RankUpHero;
				else if (condition.Rankup == QuestRankup.Equip)
					return QuestGuideType.RankUpEquip;
			}
			else if (condition.DoSomethingType == QuestDoSomethingType.Gacha)
			{
				if (condition.GachaType == QuestGachaType.Character)
					return QuestGuideType.GachaHero;
				else if (condition.GachaType == QuestGachaType.Equip)
					return QuestGuideType.GachaEquip;
			}
			else if (condition.DoSomethingType == QuestDoSomethingType.SummonFriend)
				return QuestGuideType.Adventure;
			else if (condition.DoSomethingType == QuestDoSomethingType.PlayMission)
			{
				if (condition.PlayMissionType == QuestPlayMissionType.Arena)
					return QuestGuideType.Arena;
				else if (condition.PlayMissionType == QuestPlayMissionType.Dungeon)
					return QuestGuideType.Dungeon;
				else if (condition.PlayMissionType == QuestPlayMissionType.CastleRush)
					return QuestGuideType.CastleRush;
				else if (condition.PlayMissionType == QuestPlayMissionType.Raid)
					return QuestGuideType.Raid;
			}
		}

		return QuestGuideType.None;
	}

	public void ClaimReward()
	{

		// Finds the user's record for the parent quest. If several match, the last one wins. If
		// none match, the request goes out with id 0.
		List<UserQuest> userQuests = DataService<long, UserData>.Instance.GetAll<UserQuest>();
		long userQuestId = 0;
		foreach (var quest in userQuests)
		{
			if (quest.QuestId == QuestNewbie.MasterQuestData.QuestParentId)
				userQuestId = quest.Id;
		}

		Publish(new OpenWaitingPopupCommand());

		var request = new QuestClaimRewardRequest();
		request.UserQuestId = userQuestId;
		request.QuestItemId = QuestNewbie.MasterQuestData.Id;
        request.SetDisableMessageError(true);
		// Reward sound is enabled for this quest's master reward before the request goes out.
		Service<RewardService>.Instance.EnableRewardSound(QuestNewbie.MasterQuestData.Reward);
		// Snapshot of the current quantities. Its diff against the post-response snapshot is
		// appended to the server's reward list.
		QuantityData lastData = QuantityData.Current();
		// Collect stays hidden while the request is pending. The error path shows it again, and a
		// successful claim leaves it to LoadData and the status callbacks.
		Collect.SetActive (false);
		request.Request<QuestClaimRewardResponse>((respone) =>
		{
			QuantityData data = QuantityData.Current();
			QuantityData diff = QuantityData.Compare(lastData, data);
			// Worked case: if the response lists one hero, and the diff also shows a change in a
			// tracked quantity, the list grows to two entries and the multiple-reward popup is
			// used.
			respone.RecieveRewards.AddRange(diff.ToRewards());
            ShowRewardRecieve(respone.RecieveRewards);
			LoadData();
			// Clears the service's completion data for this request after LoadData has refreshed
			// the panel, then closes the waiting popup.
			Service<QuestService>.Instance.ClearQuestCompleteData(request);
			Publish (new CloseWaitingPopupCommand ());
		},
			(e) =>
			{
				// Collect is null-checked here, because the view may be gone by the time the
				// callback runs.
				if (Collect != null) {
					Collect.SetActive (true);
				}
				Publish (new CloseWaitingPopupCommand ());
				// Errors for a full hero, hero-material or equipment box open the matching expand
				// prompt. Max honor opens a retry popup. Any other error only closes the waiting
				// popup.
				if (e == StatusCode.HERO_FULL_BOX)
					Service<HeroService>.Instance.ShowFullbox(ExpandSlotType.Hero);
				else if (e == StatusCode.HERO_MATERIAL_FULL_BOX)
					Service<HeroService>.Instance.ShowFullbox(ExpandSlotType.HeroMaterial);
				else if (e == StatusCode.EQUIP_FULL_BOX)
					Service<EquipService>.Instance.ShowFullbox();
				else if (e == StatusCode.USER_REACH_MAX_HONOR) {
					this.Publish(new OpenRetryPopupCommand { Content = Localize.Get("MAX_HONOR_POINT_API") });
				}
			});
	}

	/// <summary>
	/// Chooses a popup by count and type. Empty shows nothing. Two or more, or a single reward that
	/// is not Hero, Equip or Material, use the multiple-reward popup. A single Equip or Material
	/// reward uses the item popup. A single Hero opens the new-hero screen.
	/// </summary>
	public void ShowRewardRecieve(List<RecieveReward> rewards)
    {
        if (rewards.Count <= 0)
		{
			return;
		}
		if (rewards.Count > 1)
		{
			this.Publish(new OpenPopupCommand
			{
				ContentType = typeof(ShowMultipleRewardViewModel),
				OnCreatedViewModel = viewModel =>
				{
					var viewModelObject = (ShowMultipleRewardViewModel)viewModel;
					viewModelObject.ListRewardData = rewards;
					viewModelObject.ExecuteLoadRewardData();
				}
			});
		}
		else if (rewards.Count == 1)
		{
			var reward = rewards[0];
			if (reward.Type != RewardType.Hero
				&& reward.Type != RewardType.Equip
				&& reward.Type != RewardType.Material)
			{
				this.Publish(new OpenPopupCommand
				{
					ContentType = typeof(ShowMultipleRewardViewModel),
					OnCreatedViewModel = viewModel =>
					{
						var viewModelObject = (ShowMultipleRewardViewModel)viewModel;
						viewModelObject.ListRewardData = rewards;
						viewModelObject.ExecuteLoadRewardData();
					}
				});
			}
			else if (reward.Type == RewardType.Equip || reward.Type == RewardType.Material)
			{
				this.Publish(new OpenPopupCommand
				{
					ContentType = typeof(ShowItemRewardViewModel),
					OnCreatedViewModel = viewModel =>
					{
						var viewModelObject = (ShowItemRewardViewModel)viewModel;
						viewModelObject.Rewards = rewards;
						viewModelObject.RewardType = reward.Type;
					}
				});
			}
			else if (reward.Type == RewardType.Hero)
			{
				this.Publish(new OpenScreenCommand
				{
					ContentType = typeof(ShowNewHeroViewModel),
					BeforeShow = model =>
					{
						// The newbie-quest view is closed before the hero screen is shown.
						Publish(new CloseNewbieQuestCommand());
					},
					OnCreatedViewModel = vm =>
					{
						var viewModelObject = vm as ShowNewHeroViewModel;
						if (viewModelObject != null)
						{
							// This cast assumes that a Hero reward carries a UserHero in Reward.
							viewModelObject.UserHero = (UserHero)reward.Reward;
						}
					}
				});
			}
		}
    }

	/// <summary>
	/// Claims the collect-all reward for the parent quest. It finds the user quest id the same way
	/// ClaimReward does, and uses the same quantity-diff step.
	/// </summary>
	public void ClaimRewardAll()
	{
		List<UserQuest> userQuests = DataService<long, UserData>.Instance.GetAll<UserQuest>();
		long userQuestId = 0;
		foreach (var quest in userQuests)
		{
			if (quest.QuestId == QuestNewbie.MasterQuestData.QuestParentId)
				userQuestId = quest.Id;
		}
	
		Publish(new OpenWaitingPopupCommand());

		var request = new QuestClaimAllRewardRequest();
		request.UserQuestId = userQuestId;

		QuantityData lastData = QuantityData.Current();
		request.Request<QuestClaimAllRewardResponse>((respone) =>
		{
			QuantityData data = QuantityData.Current();
			QuantityData diff = QuantityData.Compare(lastData, data);
			respone.RecieveRewards.AddRange(diff.ToRewards());
			ShowRewardRecieve(respone.RecieveRewards);
			// Reaching Hard mode's all-clear counts as finishing the newbie quests. Only then is
			// the AppsFlyer event sent, tagged with the user's id.
			MasterQuest m = DataService<long, MasterData>.Instance.Get<MasterQuest>(QuestNewbie.MasterQuestData.QuestParentId);
			if (m != null && m.QuestMode == QuestMode.Hard) {
				AppsFlyerTracking.AppsFlyerTrackEventWithUserId ("Complete newbie quest", Service<UserInfoService> 
					.Instance.UserInfo.Id.ToString());
			}
			LoadData();
			Publish(new CloseWaitingPopupCommand());
		},
		(e) =>
		{
			Publish(new CloseWaitingPopupCommand());
			// Errors here only close the waiting popup and log the code. Unlike ClaimReward, no
			// prompt is shown.
			Debug.Log(e);
		});
	}


    protected override void OnEnable()
	{
		base.OnEnable ();
		// Before AfterBind has run, enabling does nothing. AfterBind opens the panel itself.
		if (_isInited) 
		{
			OpenQuestDetailPanel ();
		}
	}

	public void LoadData()
	{
		// The view model reloads first, because every step below reads the quest data it
		// refreshes.
		QuestNewbie.ExecuteLoadQuestData ();

		RefeshRewardIcon ();
		CheckOpenClearAllReward ();
		// With no master quest data, the icon and the collect-all state are still refreshed, but
		// the guide, the go-to button and the reward preview are skipped.
		if(QuestNewbie.MasterQuestData == null)
		{
			return;
		}
		questGuide = GetQuestGuide (QuestNewbie.MasterQuestData.Condition);
		// While a reward is waiting to be collected, GoToQuest is left as StatusChanged set it.
		// This runs after CheckOpenClearAllReward, so it can turn GoToQuest back on after that
		// method hid it.
		if (QuestNewbie.Status != QuestStatus.ClearNotReceivedReward) 
		{
			if (questGuide != QuestGuideType.None) {
				GoToQuest.SetActive (true);
			} else {
				GoToQuest.SetActive (false);
			}
		}
		LoadAllRewardReview (rewardQuestMode);

	}

	private void CheckOpenClearAllReward()
	{
		// A collect-all reward being present switches the panel to collect-all mode: it shows
		// CollectAll, hides GoToQuest and replaces the description with the localized receive-all
		// text.
		if(QuestNewbie.MasterRewardClearAll != null)
		{
			ShowRewardClearAll (); 
			CollectAll.SetActive (true);
			GoToQuest.SetActive (false);
		}
		else
		{
			CollectAll.SetActive (false);
		}
	}

	private void ShowRewardClearAll()
	{
		QuestDescription.text = Localize.Get("QuestNewbie_ReceiveRewardAll");
	}


	public override void AfterBind()
	{
		base.AfterBind ();
		// Opened as a popup, the view is outside the status bar's prefab: it takes the status bar
		// of the scene.
		if (StatusBar == null)
		{
			StatusBar = FindObjectOfType<StatusBarView>();
		}
		// The panel opens, and data loads, before _isInited is set. This keeps OnEnable and
		// VisibleChanged from loading a second time during binding.
		OpenQuestDetailPanel ();

		_isInited = true;
	}

	public override void VisibleChanged (bool arg1)
	{
		base.VisibleChanged (arg1);
		// Showing the view reloads the data. Hiding it tells the status bar the newbie quest has
		// closed. Both wait for _isInited.
		if (arg1 && _isInited) {
			LoadData ();	
		}
		if (!arg1 && _isInited) 
		{
			// StatusBar may have been found through FindObjectOfType in AfterBind.
			StatusBar.ExecuteCloseQuestNewbie ();
		}
	}

	public void LoadAllQuestProgress()
	{
		int currenQuestEasy = Service<QuestService>.Instance.CountQuestItemCompleteForNewbie (QuestMode.Easy);
		int maxQuestEasy = Service<QuestService>.Instance.CountQuestItemForNewbie (QuestMode.Easy);
		int currentQuestNormal = Service<QuestService>.Instance.CountQuestItemCompleteForNewbie (QuestMode.Normal);
		int maxQuestNormal = Service<QuestService>.Instance.CountQuestItemForNewbie (QuestMode.Normal);
		int currentQuestHard = Service<QuestService>.Instance.CountQuestItemCompleteForNewbie (QuestMode.Hard);
		int maxQuestHard = Service<QuestService>.Instance.CountQuestItemForNewbie (QuestMode.Hard);

		// Each localized mode string takes completed and total counts as its two arguments. The
		// check mark shows when completed is at least the total, so a mode with 0 of 0 quests
		// shows as checked.
		QuestNewbieEasyCount.text = string.Format(Localize.Get("QuestNewbie_Easy"), currenQuestEasy, maxQuestEasy); 
		if (currenQuestEasy >= maxQuestEasy) {
			CheckEasy.SetActive (true);
		} else {
			CheckEasy.SetActive (false);
		}
		QuestNewbieNormalCount.text = string.Format(Localize.Get("QuestNewbie_Normal"), currentQuestNormal, maxQuestNormal); 
		if (currentQuestNormal >= maxQuestNormal) {
			CheckNormal.SetActive (true);
		} else {
			CheckNormal.SetActive (false);
		}
		QuestNewbieHardCount.text = string.Format(Localize.Get("QuestNewbie_Hard"), currentQuestHard, maxQuestHard); 
		if (currentQuestHard >= maxQuestHard) {
			CheckHard.SetActive (true);
		} else {
			CheckHard.SetActive (false);
		}

	}

	private void LoadSprite(long id, Image img)
	{
		// The sprite is set in the load callback, so the image keeps its previous sprite until the
		// load completes.
		AssetLoaderManager.Instance.LoadSprite(id, s => {
			img.sprite = s;
		}, false);
	}

	public void LoadAllRewardReview(QuestMode mode)
	{
		// Stores the mode for LoadData, then loads the all-clear image of each newbie master quest
		// in that mode into the single RewardAllImg. When several quests match, each load targets
		// the same image.
		rewardQuestMode = mode;
		List<MasterQuest> masterQuests = DataService<long, MasterData>.Instance.GetAll<MasterQuest>();
		for ( int i= 0 ; i < masterQuests.Count ;i++) {
			MasterQuest m = masterQuests [i];
			if(m.Type == QuestType.Newbie && m.QuestMode == mode)
			{
				LoadSprite (m.RewardAllNewbieImage, RewardAllImg);
			}
		}
	}

	public void OpenRewardAllEasy(){
		LoadAllRewardReview (QuestMode.Easy);
	}

	public void OpenRewardAllNormal(){
		LoadAllRewardReview (QuestMode.Normal);
	}

	public void OpenRewardAllHard(){
		LoadAllRewardReview (QuestMode.Hard);
	}

	public void OpenQuestDetailPanel()
	{
		GoogleAnalyticHelper.Instance.LogScreen("Dialog_Quest_Newbie");
		LoadData ();
		QuestDetailPanel.SetActive (true);
		AllQuestProgess.SetActive (false);
		AllRewardReview.SetActive (false);
		// The three panels are mutually exclusive. The animator state shows which tab is active:
		// "Button01" for details, "Button02" for the other two.
		PanelButton.Play ("Button01");
	}

	public void OpenAllQuestProgress()
	{
		// Progress counts are queried each time this tab opens, not cached.
		LoadAllQuestProgress ();
		QuestDetailPanel.SetActive (false);
		AllQuestProgess.SetActive (true);
		AllRewardReview.SetActive (false);
		PanelButton.Play ("Button02");
	}

	public void OpenAllRewardReview()
	{
		QuestDetailPanel.SetActive (false);
		AllQuestProgess.SetActive (false);
		AllRewardReview.SetActive (true);
		// Each call overwrites rewardQuestMode and targets the same image, so after these calls
		// the stored mode is Hard.
		LoadAllRewardReview (QuestMode.Easy);
		LoadAllRewardReview (QuestMode.Normal);
		LoadAllRewardReview (QuestMode.Hard);
		PanelButton.Play ("Button02");


	}

	/// <summary>
	/// The numbered backgrounds map in reverse order: 1 is Hard, 2 is Normal and 3 is Easy.
	/// </summary>
	public void OpenRewardBg1()
	{
		LoadAllRewardReview (QuestMode.Hard);
	}

	public void OpenRewardBg2()
	{
		LoadAllRewardReview (QuestMode.Normal);
	}

	public void OpenRewardBg3()
	{
		LoadAllRewardReview (QuestMode.Easy);
	}

	public void Close()
	{
		// Closes the popup through the kernel's publish, with the view model type as the key for
		// which popup to close.
		uFrame.Kernel.uFrameKernelExtensions.Publish (uFrame.Kernel.uFrameKernel.Instance, 
			new ClosePopupCommand () {
				ContentType = typeof(QuestNewbieViewModel)
			});
	}
}
