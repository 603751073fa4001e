/*
 * Drives an achievement quest screen split into four category tabs, each with a label and a badge
 * image. AfterBind and every later refresh first make all four badges transparent.
 * ShowQuestBageIcon then makes a badge opaque when its category has a quest cleared with the
 * reward unclaimed. Next, the current tab's Load method asks the view model to load that category,
 * highlights its label and sets the claim-all button. The scroll list gets its rows from
 * QuestAchievement.QuestItemDatas one frame after a list command. ClaimAllReward sends one claim
 * request per claimable row and shows one combined reward popup once all have answered.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using System.Collections.Generic;
using TMPro;

public class QuestAchievementView : QuestAchievementViewBase, IItemDelegate {
    public TextMeshProUGUI AdventureQuestText;
    public TextMeshProUGUI TrainingQuestText;
    public TextMeshProUGUI EquipQuestText;
    public TextMeshProUGUI SocialQuestText;
   
    public GameObject ButtonClaimAll;

    /// <summary>
    /// Public mirror of the last value passed to VisibleChanged.
    /// </summary>
    public bool isShow = false;

    /// <summary>
    /// Stays false until the first AfterBind has loaded a tab, so VisibleChanged does not refresh a
    /// view that binding has not filled yet.
    /// </summary>
    bool isInited = false;

    /// <summary>
    /// Localized tab labels cached by ResetColor, so the Load methods can rewrap the selected one
    /// without looking it up again.
    /// </summary>
    string adventureQuestText;
    string trainingQuestText;
    string equipQuestText;
    string socialQuestText;

    public Image AdventureBageIcon;
    public Image TrainingBageIcon;
    public Image EquipBageIcon;
    public Image SocialBageIcon;

    public LoopVerticalScrollRect VerticalScrollRect;

    /// <summary>
    /// The tab that RefeshData reloads. It starts at Adventure, matching the tab that AfterBind
    /// loads.
    /// </summary>
    QuestAchievementCategory currentQuestTab=QuestAchievementCategory.Adventure;

    /// <summary>
    /// The same white at alpha 0 and 255: badges are hidden by transparency, not by deactivating
    /// their objects.
    /// </summary>
    private Color32 hideColor= new Color32(255,255,255,0);
    private Color32 showColor= new Color32(255,255,255,255);

	protected override void InitializeViewModel(ViewModel model) {
		base.InitializeViewModel(model);
	}

	public override void Bind() {
		base.Bind();
	}
    void Awake() {
        // Registers this view as the scroll list's item delegate; that is how CreateViewModelDone
        // gets called for row view models.
        VerticalScrollRect.Delegate = this;
    }

    /// <summary>
    /// Writes all four labels in the dark format, passing each cached label as the format argument.
    /// Each Load method calls this first and then overwrites only its own label with the white
    /// format, so just one tab looks selected.
    /// </summary>
    void ResetColor() {
        adventureQuestText = Localize.Get("AdventureQuestText");
        trainingQuestText = Localize.Get("TrainingQuestText");
        equipQuestText = Localize.Get("EquipQuestText");
        socialQuestText = Localize.Get("SocialQuestText");


        AdventureQuestText.text = string.Format(Localize.Get("DarkColorFormat"), adventureQuestText);
        TrainingQuestText.text = string.Format(Localize.Get("DarkColorFormat"), trainingQuestText);
        EquipQuestText.text = string.Format(Localize.Get("DarkColorFormat"), equipQuestText);
        SocialQuestText.text = string.Format(Localize.Get("DarkColorFormat"), socialQuestText);
    }

    public override void AfterBind() {
		base.AfterBind();
        // Badges must be hidden first, because ShowQuestBageIcon only ever sets showColor; without
        // this, a badge shown earlier would stay lit after its rewards were claimed.
        AdventureBageIcon.color = hideColor;
        TrainingBageIcon.color = hideColor;
        EquipBageIcon.color = hideColor;
        SocialBageIcon.color = hideColor;
        ShowQuestBageIcon();
		LoadQuestAdventure();

        
        // Set only after the first load, so later visibility changes trigger RefeshData.
        if (!isInited)
        {
            isInited = true;
        }
    }

    /// <summary>
    /// Returns early if AdventureBageIcon is null; the other three references are not checked. Each
    /// category is scanned separately and stops at the first item whose status is
    /// ClearNotReceivedReward. For example, Training statuses Processing, ClearNotReceivedReward,
    /// Processing light the Training badge after the second item. An empty list leaves the badge as
    /// the caller set it.
    /// </summary>
    public void ShowQuestBageIcon()
    {
        if (AdventureBageIcon == null)
        {
            return;
        }
        List<MasterQuestItem> lstQuestAdventure = Service<QuestService>.Instance.GetQuestItemsForAchievement(QuestAchievementCategory.Adventure);

        if (lstQuestAdventure.Count > 0)
        {
            foreach (MasterQuestItem questItem in lstQuestAdventure)
            {
                QuestStatus status = Service<QuestService>.Instance.GetQuestItemStatus(questItem.QuestParentId, questItem.Id);
                if (status == QuestStatus.ClearNotReceivedReward)
                {
                    AdventureBageIcon.color = showColor;
                    break;
                }
            }
        }

        List<MasterQuestItem> lstQuestTraining = Service<QuestService>.Instance.GetQuestItemsForAchievement(QuestAchievementCategory.Training);
        
        if (lstQuestTraining.Count > 0)
        {
            foreach (MasterQuestItem questItem in lstQuestTraining)
            {
                QuestStatus status = Service<QuestService>.Instance.GetQuestItemStatus(questItem.QuestParentId, questItem.Id);
                if (status == QuestStatus.ClearNotReceivedReward)
                {
                    TrainingBageIcon.color = showColor;
                    break;
                }
            }
        }

        List<MasterQuestItem> lstQuestEquip = Service<QuestService>.Instance.GetQuestItemsForAchievement(QuestAchievementCategory.Equip);

        if (lstQuestEquip.Count > 0)
        {
            foreach (MasterQuestItem questItem in lstQuestEquip)
            {
                QuestStatus status = Service<QuestService>.Instance.GetQuestItemStatus(questItem.QuestParentId, questItem.Id);
                if (status == QuestStatus.ClearNotReceivedReward)
                {
                    EquipBageIcon.color = showColor;
                    break;
                }
            }
        }

        List<MasterQuestItem> lstQuestSocial = Service<QuestService>.Instance.GetQuestItemsForAchievement(QuestAchievementCategory.Social);

        if (lstQuestSocial.Count > 0)
        {
            foreach (MasterQuestItem questItem in lstQuestSocial)
            {
                QuestStatus status = Service<QuestService>.Instance.GetQuestItemStatus(questItem.QuestParentId, questItem.Id);
                if (status == QuestStatus.ClearNotReceivedReward)
                {
                    SocialBageIcon.color = showColor;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Hides all badges, recomputes them, then reloads the current tab, which also reruns
    /// ResetColor and CheckButtonClaimAll. None reloads nothing; an enum value outside the listed
    /// cases throws ArgumentOutOfRangeException.
    /// </summary>
    public void RefeshData()
    {
        AdventureBageIcon.color = hideColor;
        TrainingBageIcon.color = hideColor;
        EquipBageIcon.color = hideColor;
        SocialBageIcon.color = hideColor;

        ShowQuestBageIcon();

        switch (currentQuestTab)
        {
            case QuestAchievementCategory.None:
                break;
            case QuestAchievementCategory.Adventure:
                LoadQuestAdventure();                
                break;
            case QuestAchievementCategory.Equip:
                LoadQuestEquip();
                break;
            case QuestAchievementCategory.Training:
                LoadQuestTraining();
                break;
            case QuestAchievementCategory.Social:
                LoadQuestSocial();
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }                    
    }

    public override void VisibleChanged(bool arg1) {
        base.VisibleChanged(arg1);
        isShow = arg1;

        // Refreshes on each show after the first bind, since quest states may have changed while
        // hidden.
        if (arg1 && isInited)
        {
            RefeshData();
        }
    }

    public void Disable()
    {
        // Moves the view 1000 units away in local space instead of deactivating it, so the object
        // stays active and bound.
        gameObject.transform.localPosition = new Vector3(1000, 1000, 1000);
    }

    public void Enable()
    {
        gameObject.transform.localPosition = new Vector3(0, 0, 0);
        // Returns the view to the origin and refreshes, because data may have changed while it was
        // moved away.
        RefeshData();
    }

    /// <summary>
    /// Order matters: the tab is recorded for RefeshData, the view model loads the category, and
    /// the labels are reset and highlighted. CheckButtonClaimAll reads
    /// QuestAchievement.QuestItemDatas, so it runs after the load command.
    /// </summary>
    public void LoadQuestAdventure()
    {
        currentQuestTab = QuestAchievementCategory.Adventure;
        QuestAchievement.ExecuteLoadQuestAdventure();
        ResetColor();
        AdventureQuestText.text = string.Format(Localize.Get("WhiteColorFormat"), adventureQuestText);
        CheckButtonClaimAll();
    }

    /// <summary>
    /// Same sequence as LoadQuestAdventure, for the Training tab.
    /// </summary>
    public void LoadQuestTraining()
    {
        currentQuestTab = QuestAchievementCategory.Training;
        QuestAchievement.ExecuteLoadQuestTraining();
        ResetColor();
        TrainingQuestText.text = string.Format(Localize.Get("WhiteColorFormat"), trainingQuestText);
        CheckButtonClaimAll();
    }

    /// <summary>
    /// Same sequence as LoadQuestAdventure, for the Equip tab.
    /// </summary>
    public void LoadQuestEquip()
    {
        currentQuestTab = QuestAchievementCategory.Equip;
        QuestAchievement.ExecuteLoadQuestEquip();
        ResetColor();
        EquipQuestText.text = string.Format(Localize.Get("WhiteColorFormat"), equipQuestText);
        CheckButtonClaimAll();
    }

    /// <summary>
    /// Same sequence as LoadQuestAdventure, for the Social tab.
    /// </summary>
    public void LoadQuestSocial()
    {
        currentQuestTab = QuestAchievementCategory.Social;
        QuestAchievement.ExecuteLoadQuestSocial();
        ResetColor();
        SocialQuestText.text = string.Format(Localize.Get("WhiteColorFormat"), socialQuestText);
        CheckButtonClaimAll();
    }

    public override void QuestItemsAdded(ViewBase view) {
        base.QuestItemsAdded(view);
    }

	public override void QuestItemsRemoved(ViewBase view) {
        base.QuestItemsRemoved(view);
        // After the base handler, the removed row's GameObject is destroyed.
        Destroy(view.gameObject);
    }

    /// <summary>
    /// Opens one waiting popup, then sends one claim request per listed row whose status is
    /// ClearNotReceivedReward. Each successful response refreshes the view, appends its rewards and
    /// increments the answered count. When the count reaches countQuestComplete, the popup is shown
    /// and the waiting popup is closed. For example, with three claimable rows the popup opens
    /// after the third success. Any failure closes the waiting popup and logs the error.
    /// </summary>
    public void ClaimAllReward() {
        var lst = DataService<long, UserData>.Instance.GetAll<UserQuest>();
        long userQuestId = 0;
        int countQuestComplete = 0;

        int countQuestRecieveReward = 0;
        List<RecieveReward> recieveRewards = new List<RecieveReward>();

        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());

        // Taken once before any request, so the final difference covers the item changes from all
        // claims together.
        QuantityData lastData = QuantityData.Current();
        foreach (var questItem in QuestAchievement.QuestItemDatas)
        {
            QuestStatus status = Service<QuestService>.Instance.GetQuestItemStatus(questItem.QuestItemMasterData.QuestParentId, questItem.QuestItemMasterData.Id);

            // Counts only quests that are cleared with the reward not yet received.
            bool isQuestComplete = status == QuestStatus.ClearNotReceivedReward;

            if (isQuestComplete)
            {
                countQuestComplete++;
                // The user quest id comes from the last UserQuest whose QuestId matches the row's
                // parent quest.
                foreach (UserQuest item in lst)
                {
                    if (item.QuestId == questItem.QuestItemMasterData.QuestParentId)
                    {
                        userQuestId = item.Id;
                    }
                }
                var request = new QuestClaimRewardRequest
                {
                    UserQuestId = userQuestId,
                    QuestItemId = questItem.QuestItemMasterData.Id
                };
                request.Request<QuestClaimRewardResponse>(respone =>
                {
                    RefeshData();

                    recieveRewards.AddRange( respone.RecieveRewards);
                    countQuestRecieveReward++;
                    if (countQuestRecieveReward >= countQuestComplete)
                    {
                        QuantityData newData = QuantityData.Current();
                        QuantityData deltaData = QuantityData.Compare(lastData, newData);
                        // The quantity difference is appended after every response's rewards, so
                        // the popup lists both.
                        recieveRewards.AddRange(deltaData.ToRewards());

                        ShowRewardRecieve(recieveRewards);
                        // Receives the request of the row whose response completed the count.
                        Service<QuestService>.Instance.ClearQuestCompleteData(request);

                        uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                    }
                }, (e) =>
                {
                    RefeshData();
                    uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                    Debug.Log(e);
                });
            }
        }
    }

    /// <summary>
    /// Plays the reward sound and opens the multiple-reward popup. The view model receives the
    /// given list and loads it when the popup creates it.
    /// </summary>
    public void ShowRewardRecieve(List<RecieveReward> rewards)
    {
        AudioManager.Instance.PlaySoundEffectByKey("Ruby_se");
        uFrameKernel.Instance.Publish(new OpenPopupCommand
        {
            ContentType = typeof(ShowMultipleRewardViewModel),
            OnCreatedViewModel = viewModelObject =>
            {
                var vm = (ShowMultipleRewardViewModel)viewModelObject;
                vm.ListRewardData = rewards;
                vm.ExecuteLoadRewardData();
            },
        });
    }
    /// <summary>
    /// Enables the claim-all button at the first claimable row and returns. If no row qualifies,
    /// including an empty list, the button is disabled.
    /// </summary>
    public void CheckButtonClaimAll()
    {
        foreach (var questItem in QuestAchievement.QuestItemDatas)
        {
            QuestStatus status = Service<QuestService>.Instance.GetQuestItemStatus(questItem.QuestItemMasterData.QuestParentId, questItem.QuestItemMasterData.Id);

            bool isButtonClaim = status == QuestStatus.ClearNotReceivedReward;

            if (isButtonClaim)
            {
                EnableButtonClaimAll();
                return;
            }
        }
        DisableButtonClaimAll();
    }

    public void DisableButtonClaimAll()
    {
        ButtonClaimAll.SetActive(false);
    }

    public void EnableButtonClaimAll()
    {
        ButtonClaimAll.SetActive(true);
    }

    public void OpenQuestSPMission()
    {
        Debug.Log("Open SPMission");
        uFrameKernel.Instance.Publish(new OpenScreenCommand
        {
            ContentType = typeof(QuestSPMissionViewModel)
        });
    }

    public void OpenAchievement()
    {       
        Debug.Log("Open Achievement");
        uFrameKernel.Instance.Publish(new OpenScreenCommand
        {
            ContentType = typeof(QuestAchievementViewModel)
        });
    }

    public override void SetListExecuted(SetListCommand command) {
        // The base handler is not called. The scroll rect receives the current list one frame
        // later rather than inside the command handler.
        Runner.DelayOneFrame(() => {
            VerticalScrollRect.SetList(QuestAchievement.QuestItemDatas);
        });
    }

    /// <summary>
    /// Called for each view model created for a scroll row. Only an exact QuestItemViewModel type
    /// is hooked, so a subclass would not be. Assigning replaces any earlier callback, so
    /// RefeshData runs once per row request.
    /// </summary>
    public void CreateViewModelDone(object data) {
        var modelObject = (ViewModel)data;
        if (modelObject.GetType() == typeof(QuestItemViewModel)) {
            var qi = modelObject as QuestItemViewModel;
            qi.CallBackRefeshData = () => {
                RefeshData();
            };
        }
    }
}
