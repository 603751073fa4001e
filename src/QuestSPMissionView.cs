/*
 * Runs the quest screen, which has period tabs (daily, weekly, monthly, event) and an achievement
 * pane that share one panel. AfterBind loads the daily tab, sets isInited, registers RefeshData
 * with QuestService and subscribes to NewDayComming. RefeshData is the central refresh: it
 * rebuilds the tab badges, then either hands off to QuestAchievementView or reloads the current
 * tab. Loading a tab sets the tab on the view model, runs its load command, recomputes clear-all
 * progress and the remaining-time bar, and highlights the tab label. Claiming all rewards first
 * checks box capacity, then sends the request and shows a popup chosen by the first reward's type.
 */
using System;
using System.Collections.Generic;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

public class QuestSPMissionView : QuestSPMissionViewBase
    , IItemDelegate
{
    /// <summary>
    /// Shows one decimal place: a fraction of 0.4567 is multiplied by 100 to 45.67 and displayed as
    /// "45.7%".
    /// </summary>
    private readonly string clearAllConditionPercent = "{0:0.0}%";
    /// <summary>
    /// Gates RefeshData. It is set in AfterBind after the first daily load, or in
    /// NewDayCommingHandler when a new day arrives first.
    /// </summary>
    private bool isInited;
    public Image ClearAllRewardIcon;
    public Image ClearAllConditionImage;

    public GameObject ClearAllRewardButtonClaim;
    public Text ClearAllRewardNum;

    public Text ClearAllNoReward;
    public Text ClearAllConditionPercent;

    public Text QuestRemainingTime;
    public Text NoQuestText;

    public TMPro.TextMeshProUGUI DailyQuestText;
    public TMPro.TextMeshProUGUI WeeklyQuestText;
    public TMPro.TextMeshProUGUI MonthlyQuestText;
    public TMPro.TextMeshProUGUI EventQuestText;

    public Image QuestRemainingImgValue;
    public GameObject QuestRemainingObject;
    
    public Animator AnimManager;

    public Image DailyBageIcon;
    public Image WeeklyBageIcon;
    public Image MonthlyBageIcon;
    public Image EventBageIcon;

    public Sprite TransparentSprite;
    public QuestAchievementView QuestAchievementView;

    public GameObject QuestSPMissionGameObject;
    public CanvasGroup QuestSPMissionCanvas;
    public CanvasGroup QuestAchievementCanvas;
    public AnimButton AchievementAnimButton;
    public AnimButton SpMissionAnimButton;

    private string dailyQuestText;
    private string weeklyQuestText;
    private string monthlyQuestText;
    private string eventQuestText;
    
    /// <summary>
    /// Badges are hidden by setting alpha to 0 rather than deactivating them, so showing one only
    /// swaps in showColor.
    /// </summary>
    private Color32 hideColor = new Color32(255, 255, 255, 0);
    private Color32 showColor = new Color32(255, 255, 255, 255);

    /// <summary>
    /// Holds the enum's default until OpenQuestSPMission or OpenAchievement sets it. RefeshData
    /// sends all work to the achievement view while this is Achievement.
    /// </summary>
    private QuestWindowType currentQuestWindow;
    private bool isShow;

    public LoopVerticalScrollRect VerticalScrollRect;

    private void Awake()
    {
        // Lets the scroll rect call back into this view through IItemDelegate, for example
        // CreateViewModelDone for each item it creates.
        VerticalScrollRect.Delegate = this;
    }

    public override void AfterBind()
    {
        base.AfterBind();
        // The badges must be cleared first, because ShowQuestBageIcon only ever turns a badge on
        // and never hides one.
        DailyBageIcon.color = hideColor;
        WeeklyBageIcon.color = hideColor;
        MonthlyBageIcon.color = hideColor;
        EventBageIcon.color = hideColor;
        
        //show icon quest badge
        ShowQuestBageIcon();
        
        LoadDailyQuest();
        if (!isInited)
            isInited = true;

        // A callback is assigned only when the service has none, so an existing callback is not
        // replaced.
        if (Service<QuestService>.Instance.RefreshDataAction == null)
        {
            Service<QuestService>.Instance.RefreshDataAction = RefeshData;
        }
        
        
        // This call does nothing unless the view model is Visible, which is checked inside
        // RefeshData.
        RefeshData();
        // The earlier subscription stored on the view model is disposed before subscribing again,
        // so a rebind does not leave two new-day handlers running.
        Utilities.Dispose(QuestSPMission.NewDayDisposable);
        QuestSPMission.NewDayDisposable =
            this.OnEvent<NewDayComming>()
                .Subscribe(NewDayCommingHandler);
    }

    /// <summary>
    /// The animation state follows visibility. Data is refreshed on show only after the first bind,
    /// and the system voice plays on every show.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        isShow = arg1;
        AnimManager.Play(arg1 ? "SHOW" : "IDLE");
        if (arg1 && isInited)
        {
            RefeshData();
        }

        if (arg1)
        {
            AudioManager.Instance.PlayRandomSystemVoice(GameDefine.SystemVoiceQuest);
        }
    }

    public override void AfterShow()
    {
        base.AfterShow();

        Service<MaintenanceService>.Instance.SetCurrentFeature(FeatureDefine.QUEST);
    }

    public override void QuestItemsRemoved(ViewBase view)
    {
        base.QuestItemsRemoved(view);

        // The GameObject of the removed item's view is destroyed along with the item.
        Destroy(view.gameObject);
    }

    /// <summary>
    /// Puts all four tab labels in the dark format. Each LoadX method calls this before
    /// reformatting its own label in white, so the call order decides which tab looks selected.
    /// </summary>
    private void ResetColor()
    {
        dailyQuestText = Localize.Get("QuestSPMission_Daily");
        weeklyQuestText = Localize.Get("QuestSPMission_Weekly");
        monthlyQuestText = Localize.Get("QuestSPMission_Monthly");
        eventQuestText = Localize.Get("QuestSPMission_Event");

        DailyQuestText.text = string.Format(Localize.Get("DarkColorFormat"), dailyQuestText);
        WeeklyQuestText.text = string.Format(Localize.Get("DarkColorFormat"), weeklyQuestText);
        MonthlyQuestText.text = string.Format(Localize.Get("DarkColorFormat"), monthlyQuestText);
        EventQuestText.text = string.Format(Localize.Get("DarkColorFormat"), eventQuestText);
    }

    public override void ClearAllRewardIconChanged(long arg1)
    {
        base.ClearAllRewardIconChanged(arg1);
        // An id of 0 means there is no icon. The transparent sprite replaces any icon left from
        // earlier data.
        if (arg1 != 0)
            LoadSprite(arg1, ClearAllRewardIcon);
        else
            ClearAllRewardIcon.sprite = TransparentSprite;
    }

    public override void ClearAllRewardNumChanged(string arg1)
    {
        base.ClearAllRewardNumChanged(arg1);
        // A null or empty string leaves both labels as they are. Otherwise the no-reward text is
        // shown when RewardAll is null, and the count is shown when it is set.
        if(!string.IsNullOrEmpty(arg1))
        {
            if (QuestSPMission.RewardAll == null)
            {
                ClearAllRewardNum.gameObject.SetActive(false);
                ClearAllNoReward.gameObject.SetActive(true);
                ClearAllNoReward.text = Localize.Get("QuestSPMission_RewardClearAll_NoReward");
            }
            else
            {
                ClearAllNoReward.gameObject.SetActive(false);
                ClearAllRewardNum.gameObject.SetActive(true);
                ClearAllRewardNum.text = arg1;
            }
           
        }
    }

    public override void RefeshDataCalbackExecuted(RefeshDataCalbackCommand command)
    {
        base.RefeshDataCalbackExecuted(command);
        RefeshData();
    }


    /// <summary>
    /// Fills the clear-all section from MasterQuestData. The service's completion value is used as
    /// a 0..1 fraction: it is the bar's fillAmount and is multiplied by 100 for the label.
    /// </summary>
    private void ComputeValueData()
    {
        if (QuestSPMission.MasterQuestData != null)
        {
            if (QuestSPMission.MasterQuestData.QuestItems.Count <= 0)
            {
                NoQuestText.text = Localize.Get("QuestSPMission_NoQuest");
            }
            else
            {
                NoQuestText.text = string.Empty;
            }

            var percent = Service<QuestService>.Instance.GetPercentCompleteOfQuest(QuestSPMission.MasterQuestData);
            ClearAllConditionImage.GetComponent<Image>().fillAmount = percent;
            ClearAllConditionPercent.text = string.Format(clearAllConditionPercent, percent * 100);

            // The claim button appears only when the service reports that the clear-all reward can
            // be received.
            ClearAllRewardButtonClaim.SetActive(
                Service<QuestService>.Instance.CheckQuestQuestCanRecieveRewardClearAll(QuestSPMission.MasterQuestData));
        }
        else
        {
            // Without master data the section is blanked: the no-quest text shows, the bar is
            // empty, the label is empty and there is no claim button.
            NoQuestText.text = Localize.Get("QuestSPMission_NoQuest");
            ClearAllConditionImage.GetComponent<Image>().fillAmount = 0;
            ClearAllConditionPercent.text = string.Empty;
            ClearAllRewardButtonClaim.SetActive(false);
        }
    }

    private void LoadSprite(long id, Image img)
    {
        // The sprite is set in the loader's callback, so the image keeps its old sprite until
        // loading finishes.
        AssetLoaderManager.Instance.LoadSprite(id, s =>
          {
              img.sprite = s;
          }, false);

    }
    
    /// <summary>
    /// For each period, the badge is shown if at least one quest item has the status
    /// ClearNotReceivedReward. The loop stops at the first match. Daily items are looked up for the
    /// service's current day.
    /// </summary>
    public void ShowQuestBageIcon()
    {
        //Daily
        var questItems = Service<QuestService>.Instance.GetQuestItemsForSpMissionDaily(Service<QuestService>.Instance.GetCurrentDay());
        if (questItems.Count > 0)
        {
            foreach (var item in questItems)
            {
                var data = Service<QuestService>.Instance.GetQuestItemStatus(item.QuestParentId, item.Id);
                if (data == QuestStatus.ClearNotReceivedReward)
                {
                    DailyBageIcon.color = showColor;
                    break;
                }
            }
        }
        
        //Weekly
        questItems = Service<QuestService>.Instance.GetQuestItemsForSpMissionWeekly();
        if (questItems.Count > 0)
        {
            foreach (var item in questItems)
            {
                var data = Service<QuestService>.Instance.GetQuestItemStatus(item.QuestParentId, item.Id);
                if (data == QuestStatus.ClearNotReceivedReward)
                {
                    WeeklyBageIcon.color = showColor;
                    break;
                }
            }
        }
        
        //Monthly
        questItems = Service<QuestService>.Instance.GetQuestItemsForSpMissionMonthly();
        if (questItems.Count > 0)
        {
            foreach (var item in questItems)
            {
                var data = Service<QuestService>.Instance.GetQuestItemStatus(item.QuestParentId, item.Id);
                if (data == QuestStatus.ClearNotReceivedReward)
                {
                    MonthlyBageIcon.color = showColor;
                    break;
                }
            }
        }
        
        //Event
        questItems = Service<QuestService>.Instance.GetQuestItemsForSpMissionEvent();
        if (questItems.Count > 0)
        {
            foreach (var item in questItems)
            {
                var data = Service<QuestService>.Instance.GetQuestItemStatus(item.QuestParentId, item.Id);
                if (data == QuestStatus.ClearNotReceivedReward)
                {
                    EventBageIcon.color = showColor;
                    break;
                }
            }
        }
    }

    public void LoadDailyQuest()
    {
        // The tab is set before the load command runs. ComputeValueData then reads the freshly
        // loaded MasterQuestData, and LoadRemainingTime chooses its branch from this tab.
        QuestSPMission.currentQuestTab = QuestSPMissionType.Daily;
        QuestSPMission.ExecuteLoadQuestDaily();
        ComputeValueData();
        SetActiveRemainingTime(true);
        LoadRemainingTime(TimeHelper.CurrentTimeStamp());

        ResetColor();
        DailyQuestText.text = string.Format(Localize.Get("WhiteColorFormat"), dailyQuestText);
    }

    public void LoadWeeklyQuest()
    {
        QuestSPMission.currentQuestTab = QuestSPMissionType.Weekly;
        QuestSPMission.ExecuteLoadQuestWeekly();
        ComputeValueData();
        SetActiveRemainingTime(true);
        LoadRemainingTime(TimeHelper.CurrentTimeStamp());
        
        ResetColor();
        WeeklyQuestText.text = string.Format(Localize.Get("WhiteColorFormat"), weeklyQuestText);
    }

    public void LoadMonthlyQuest()
    {
        QuestSPMission.currentQuestTab = QuestSPMissionType.Monthly;
        QuestSPMission.ExecuteLoadQuestMonthly();
        ComputeValueData();
        SetActiveRemainingTime(true);
        LoadRemainingTime(TimeHelper.CurrentTimeStamp());
        
        ResetColor();
        MonthlyQuestText.text = string.Format(Localize.Get("WhiteColorFormat"), monthlyQuestText);
    }

    public void LoadEventQuest()
    {
        QuestSPMission.currentQuestTab = QuestSPMissionType.Event;
        QuestSPMission.ExecuteLoadQuestEvent();
        ComputeValueData();
        // Unlike the other tabs, the event timer is shown only when event data exists, because
        // event timing comes from that data's start and end dates.
        SetActiveRemainingTime(QuestSPMission.MasterQuestData != null);
        LoadRemainingTime(TimeHelper.CurrentTimeStamp());

        ResetColor();
        EventQuestText.text = string.Format(Localize.Get("WhiteColorFormat"), eventQuestText);
    }

    /// <summary>
    /// Checks capacity before contacting the server. A hero reward checks both the hero box and the
    /// hero-material box, and an equip reward checks the equip box. If a count is above its slot
    /// limit, the matching full-box popup opens and no request is sent.
    /// </summary>
    public void ClaimAllReward()
    {
        var userInfo = Service<UserInfoService>.Instance.UserInfo;
        if (QuestSPMission.RewardAll.Type == RewardType.Hero)
        {
            if (Service<HeroService>.Instance.TotalUserHero > userInfo.TotalHeroSlot)
            {
                OnFullHeroBox(QuestSPMission, ExpandSlotType.Hero);
                return;
            }

            if (Service<HeroService>.Instance.TotalUserHeroMaterial > userInfo.TotalHeroMaterialSlot)
            {
                OnFullHeroBox(QuestSPMission, ExpandSlotType.HeroMaterial);
                return;
            }
        }

        if (QuestSPMission.RewardAll.Type == RewardType.Equip)
        {
            if (Service<EquipService>.Instance.TotalUserEquip > userInfo.TotalEquipSlot)
            {
                OnFullEquipBox(QuestSPMission);
                return;
            }
        }

        // Finds the user quest for the current master quest. If several match, the last one wins;
        // if none match, the id sent stays 0.
        List<UserQuest> usQuests = DataService<long, UserData>.Instance.GetAll<UserQuest>();
        long userQuestid = 0;
        foreach (UserQuest quest in usQuests)
        {
            if (quest.QuestId == QuestSPMission.MasterQuestData.Id)
            {
                userQuestid = quest.Id;
            }
        }

        // The waiting popup opens before the request and is closed in both the success and the
        // error callback.
        uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenWaitingPopupCommand());
        
        Service<RewardService>.Instance.EnableRewardSound(QuestSPMission.RewardAll);
        
        // Takes a quantity snapshot before the request. In the callback it is compared with a new
        // snapshot, and the difference is added to the response's reward list so the popup shows
        // it too.
        var lastData = QuantityData.Current();
        //Request
        var request = new QuestClaimAllRewardRequest
        {
            UserQuestId = userQuestid
        };
        request.Request<QuestClaimAllRewardResponse>(respone =>
        {
            var curData = QuantityData.Current();
            var data3 = QuantityData.Compare(lastData, curData);
            respone.RecieveRewards.AddRange(data3.ToRewards());

            // Data is refreshed before the reward popup opens, on success and on error alike.
            RefeshData();

            ShowRewardRecieve(respone.RecieveRewards);
            uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new CloseWaitingPopupCommand());
        }, e =>
        {
            RefeshData();
            uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new CloseWaitingPopupCommand());
        });
    }

    /// <summary>
    /// The popup is chosen by the first reward only, and an empty list shows nothing. Example: for
    /// [currency, hero], the first type is neither hero, equip nor material, so the multiple-reward
    /// popup lists both. For a hero first, only that reward's hero is shown on a new-hero screen.
    /// </summary>
    public void ShowRewardRecieve(List<RecieveReward> rewards)
    {
        if (rewards.Count <= 0)
            return;

        RecieveReward reward = rewards[0];
        if (reward.Type != RewardType.Hero &&
            reward.Type != RewardType.Equip &&
            reward.Type != RewardType.Material)
        {
            uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenPopupCommand
            {
                ContentType = typeof(ShowMultipleRewardViewModel),
                OnCreatedViewModel = viewModelObject =>
                {
                    var viewModel = ((ShowMultipleRewardViewModel) viewModelObject);
                    viewModel.ListRewardData = rewards;
                    viewModel.ExecuteLoadRewardData();
                }
            });
        }
        else if (reward.Type == RewardType.Equip || reward.Type == RewardType.Material)
        {
            uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenPopupCommand
            {
                ContentType = typeof(ShowItemRewardViewModel),
                OnCreatedViewModel = viewModelObject =>
                {
                    var viewModel = ((ShowItemRewardViewModel) viewModelObject);
                    viewModel.Rewards = rewards;
                    viewModel.RewardType = reward.Type;
                }
            });
        }
        else if (reward.Type == RewardType.Hero)
        {
            uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenScreenCommand
            {
                ContentType = typeof(ShowNewHeroViewModel), 
                OnCreatedViewModel = vm =>
                {
                    var model = vm as ShowNewHeroViewModel;
                    if (model != null) model.UserHero = (UserHero) reward.Reward;
                }
            });
        }
    }

    public void OnFullEquipBox(ViewModel sourcePage)
    {
        // SELL (No) opens the equipment menu, closing the top layer first when the source page is
        // a MissionShowUpViewModel. EXPAND (Yes) opens the expand-box flow.
        uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenConfirmPopupCommand
        {
            Title = Localize.Get("FullEquipBoxTitle"), 
            Content = Localize.Get("FullEquipBoxMessage"), 
            TextNo = Localize.Get("SELL"),
            TextYes = Localize.Get("EXPAND"), 
            CallbackNo = () =>
            {
                if (sourcePage is MissionShowUpViewModel)
                {
                    uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new CloseTopLayerCommand());
                }
                uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenScreenCommand {ContentType = typeof(EquipmentMenuViewModel)});
            }, 
            CallbackYes = () =>
            {
                GoToExpandEquipBox(sourcePage);
            }
        });
    }

    public void OnFullHeroBox(ViewModel sourcePage, ExpandSlotType expandSlotType)
    {
        string title = Localize.Get("FullHeroBoxTitle");
        string msg = Localize.Get("FullHeroBoxMessage");
        // The hero-material box uses its own title and message; the buttons and callbacks are the
        // same as for the hero box.
        if (expandSlotType == ExpandSlotType.HeroMaterial)
        {
            title = Localize.Get("FullHeroMaterialBoxTitle");
            msg = Localize.Get("FullHeroMaterialBoxMessage");
        }

        uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenConfirmPopupCommand
        {
            Title = title, 
            Content = msg, 
            TextNo = Localize.Get("SELL"),
            TextYes = Localize.Get("EXPAND"), 
            CallbackNo = () =>
            {
                if (sourcePage is MissionShowUpViewModel)
                {
                    uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new CloseTopLayerCommand());
                }
                uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenScreenCommand {ContentType = typeof(HeroMenuViewModel)});
            }, 
            CallbackYes = () =>
            {
                GoToExpandHeroBox(sourcePage, expandSlotType);
            }
        });
    }


    public void GoToExpandEquipBox(ViewModel sourcePage)
    {
        // The third argument passed to the service closes the top layer when the source page is a
        // MissionShowUpViewModel. The two null arguments are passed as they stand.
        Service<EquipService>.Instance.ShowExpandEquipBox(null, null, () =>
        {
            if (sourcePage is MissionShowUpViewModel)
            {
                uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new CloseTopLayerCommand());
            }
        }
        );
    }

    public void GoToExpandHeroBox(ViewModel sourcePage, ExpandSlotType expandSlotType)
    {
        // Works like GoToExpandEquipBox, but also passes the slot type so the hero service knows
        // which box to expand.
        Service<HeroService>.Instance.ShowExpandHeroBox(null, null, () =>
        {
            if (sourcePage is MissionShowUpViewModel)
            {
                uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new CloseTopLayerCommand());
            }
        }, expandSlotType);
    }

    private void RefeshData()
    {
        // Refreshes only after initialization and while the view model is visible.
        if (!isInited)
            return;
        if(!QuestSPMission.Visible)
            return;

        // Badges are reset and rebuilt for both panes, because ShowQuestBageIcon can only turn
        // badges on.
        DailyBageIcon.color = hideColor;
        WeeklyBageIcon.color = hideColor;
        MonthlyBageIcon.color = hideColor;
        EventBageIcon.color = hideColor;
        
        //show icon quest badge
        ShowQuestBageIcon();
        
        // The achievement pane refreshes its own badges and data, and the mission tab is left
        // untouched until the user switches back.
        if(currentQuestWindow == QuestWindowType.Achievement)
        {
            QuestAchievementView.ShowQuestBageIcon();
            QuestAchievementView.RefeshData();
            return;
        }

        // Each tab load below also calls ComputeValueData after its load command runs, which
        // brings the clear-all section up to date with the reloaded data. With the None tab, only
        // this call runs and nothing is reloaded.
        ComputeValueData();
        switch (QuestSPMission.currentQuestTab)
        {
            case QuestSPMissionType.None:
                break;
            case QuestSPMissionType.Daily:
                LoadDailyQuest();
                break;
            case QuestSPMissionType.Weekly:
                LoadWeeklyQuest();
                break;
            case QuestSPMissionType.Monthly:
                LoadMonthlyQuest();
                break;
            case QuestSPMissionType.Event:
                LoadEventQuest();
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private void SetActiveRemainingTime(bool value)
    {
        QuestRemainingObject.SetActive(value);
    }

    public void LoadRemainingTime(long currentTime)
    {
        // The fill is the fraction of the period already elapsed; the text is the time remaining,
        // with milliseconds divided by 1000 to get seconds. Daily example: with 6 h left, (24 h -
        // 6 h) / 24 h = 0.75.
        switch (QuestSPMission.currentQuestTab)
        {
            case QuestSPMissionType.None:

                break;
            case QuestSPMissionType.Daily:
                long dayDuration = GetRemainingDaily(currentTime);
                QuestRemainingImgValue.fillAmount = (TimeHelper.MILISECOND_IN_DAY - dayDuration)*1f / TimeHelper.MILISECOND_IN_DAY;
                QuestRemainingTime.text = TimeHelper.ConvertFromSecondsToFormatTimeJPLanguage(dayDuration/1000);
                break;
            case QuestSPMissionType.Weekly:
                long weekDuration = GetRemainingWeekly(currentTime);
                QuestRemainingImgValue.fillAmount = (TimeHelper.MILISECOND_IN_DAY*7 - weekDuration)*1f / (TimeHelper.MILISECOND_IN_DAY*7);
                QuestRemainingTime.text = TimeHelper.ConvertFromSecondsToFormatTimeJPLanguage(weekDuration/1000);
                break;
            case QuestSPMissionType.Monthly:
                long monthDuration = GetRemainingMonth(currentTime);
                // The month's length is taken from currentTime. Example: in a 30-day month with 3
                // days left, the fill is 27/30 = 0.9.
                int monthDayCount = GetTotalDayOfMonth(currentTime);
                QuestRemainingImgValue.fillAmount = (TimeHelper.MILISECOND_IN_DAY * monthDayCount - monthDuration)*1f / (TimeHelper.MILISECOND_IN_DAY * monthDayCount);
                QuestRemainingTime.text = TimeHelper.ConvertFromSecondsToFormatTimeJPLanguage(monthDuration/1000);
                break;
            case QuestSPMissionType.Event:
                var currentEventMission = QuestSPMission.MasterQuestData;
                if(currentEventMission != null)
                {
                    // The elapsed share of the event window is clamped to 0..1, and the remaining
                    // time is floored at 0 once EndDate has passed.
                    float durationTime = (currentTime - currentEventMission.StartDate) * 1f/(currentEventMission.EndDate - currentEventMission.StartDate);
                    QuestRemainingImgValue.fillAmount = Mathf.Clamp01(durationTime);
                    long remainTime = currentEventMission.EndDate - currentTime;
                    if (remainTime < 0L)
                        remainTime = 0L;
                    QuestRemainingTime.text = TimeHelper.ConvertFromSecondsToFormatTimeJPLanguage(remainTime/1000);
                }
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }
    

    private long GetRemainingDaily(long currentTime)
    {
        // Returns the milliseconds from currentTime to the server's end of day.
        DateTime dayEnd = TimeUtil.CurrentServerEndDayTime();
        long dayMilisecond = TimeUtil.ServerTimeToTimeStamp(dayEnd);
        return dayMilisecond - currentTime;
    }

    private long GetRemainingWeekly(long currentTime)
    {
        // The week starts on Monday and ends 7 days later. The start is taken from TimeHelper's
        // current date, not from currentTime.
        long startWeek = TimeUtil.ServerTimeToTimeStamp(TimeHelper.GetStartOfWeek(TimeHelper.GetDateTime(), DayOfWeek.Monday));
        
        long weekEnd = startWeek + TimeHelper.MILISECOND_IN_DAY * 7;
        return weekEnd - currentTime;
    }

    private long GetRemainingMonth(long currentTime)
    {
        DateTime monthEnd = TimeUtil.CurrentServerEndMonthTime();
        long monthMilisecond = TimeUtil.ServerTimeToTimeStamp(monthEnd);
        return monthMilisecond - currentTime;
    }

    /// <summary>
    /// Example: a timestamp in February of a leap year gives 29.
    /// </summary>
    private int GetTotalDayOfMonth(long currentTime)
    {
        DateTime dateTime = TimeHelper.ConvertMilisecondToDayTime(currentTime);
        int month = dateTime.Month;
        int year = dateTime.Year;
        int totalDayInMonth =DateTime.DaysInMonth(year, month);

        return totalDayInMonth;
    }

    private void NewDayCommingHandler(NewDayComming command)
    {
        // Quest data in the service is reset first, so anything loaded below reads the new day's
        // data.
        Service<QuestService>.Instance.ResetDataAllQuest();
        if (QuestSPMission.Visible)
        {
            if (isInited)
            {
                RefeshData();
            }
            else
            {
                // Before initialization, the current tab is loaded directly and the view is then
                // marked initialized. A None tab loads nothing but still sets isInited.
                switch (QuestSPMission.currentQuestTab)
                {
                    case QuestSPMissionType.Daily:
                        LoadDailyQuest();
                        break;
                    case QuestSPMissionType.Weekly:
                        LoadWeeklyQuest();
                        break;
                    case QuestSPMissionType.Monthly:
                        LoadMonthlyQuest();
                        break;
                    case QuestSPMissionType.Event:
                        LoadEventQuest();
                        break;
                    default:
                        break;
                }
                isInited = true;
            }
        }
    }

    public override void OpenQuestAchivementExecuted(OpenQuestAchivementCommand command)
    {
        base.OpenQuestAchivementExecuted(command);
        OpenAchievement();
    }

    public override void OpenQuestSPMissionExecuted(OpenQuestSPMissionCommand command)
    {
        base.OpenQuestSPMissionExecuted(command);
        OpenQuestSPMission();
    }

    public void OpenQuestSPMission()
    {
        // The panes are swapped through CanvasGroup alpha, interactable and raycast blocking, so
        // both stay active. The button for the pane on screen is disabled.
        QuestSPMissionCanvas.alpha = 1;
        QuestSPMissionCanvas.interactable = true;
        QuestSPMissionCanvas.blocksRaycasts = true;

        QuestAchievementCanvas.alpha = 0;
        QuestAchievementCanvas.interactable = false;
        QuestAchievementCanvas.blocksRaycasts = false;

        AchievementAnimButton.Interactable = true;
        SpMissionAnimButton.Interactable = false;
        // This must be set before RefeshData, or the refresh would still take the achievement
        // path.
        currentQuestWindow = QuestWindowType.SPMission;
        RefeshData();
    }

    public void OpenAchievement()
    {
        QuestSPMissionCanvas.alpha = 0;
        QuestSPMissionCanvas.interactable = false;
        QuestSPMissionCanvas.blocksRaycasts = false;

        QuestAchievementCanvas.alpha = 1;
        QuestAchievementCanvas.interactable = true;
        QuestAchievementCanvas.blocksRaycasts = true;

        AchievementAnimButton.Interactable = false;
        SpMissionAnimButton.Interactable = true;
        // Refreshes the achievement view directly, because RefeshData would take the mission path
        // until currentQuestWindow is changed on the next line.
        QuestAchievementView.RefeshData();
        currentQuestWindow = QuestWindowType.Achievement;
    }

    public void CreateViewModelDone(object data)
    {
        var model = (ViewModel)data;
        
        // Matches the exact type only, so subclasses are skipped. Each quest item gets this view's
        // RefeshData as its refresh callback.
        if (model.GetType() == typeof(QuestItemViewModel))
        {
            var viewModel = model as QuestItemViewModel;
            viewModel.CallBackRefeshData = RefeshData;
        }
    }

    public override void SetListExecuted(SetListCommand command)
    {
        // The list is handed to the scroll rect one frame later. The base handler is not called
        // here.
        this.DelayOneFrame(() =>
        {
            VerticalScrollRect.SetList(QuestSPMission.QuestItemDatas);
        });
    }
}
