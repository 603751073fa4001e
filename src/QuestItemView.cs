/*
 * Shows one achievement quest row inside a recycling scroll list and claims its reward. The list
 * calls CreateGameObjectDone to make the row's view model, then ScrollCellContent to copy a
 * QuestItemData into it and run its load command. The property-changed overrides copy loaded
 * values into text, icons and a fill bar, while StatusChanged toggles the complete mark and the
 * received cover. ClaimReward sends one claim request; on success it runs the owner's refresh
 * callback, adds item-count differences to the rewards and opens a popup chosen by the first
 * reward's type.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;

public class QuestItemView : QuestItemViewBase, IScrollItemView
{
    public TextMeshProUGUI QuestName;
    public Text QuestDescription;
    public Text RewardNum;
    public Text ConditionValue;
    public Image QuestIcon;
    public Image RewardIcon;
    public Image ConditionImage;
    public GameObject Process;
    public GameObject BlackCoverRewardRecieved;
    public GameObject IconComplete;

    private IItemDelegate _delegate;

    /// <summary>
    /// Current value over maximum; for example 3 and 10 give "3/10".
    /// </summary>
    private readonly string conditionFormat = "{0}/{1}";
    #region ISuperScrollListItem implementation

    public virtual IItemDelegate Delegate
    {
        get { return _delegate; }
        set { _delegate = value; }
    }

    public virtual void CreateGameObjectDone(IItemDelegate itemDelegate = null)
    {
        // Creates this row's QuestItemViewModel and passes the list's delegate along.
        this.CreateViewModel<QuestItemViewModel>(itemDelegate);
    }

    public virtual void SetActiveGameObjectDone(bool isActive, IItemDelegate itemDelegate = null)
    {
        this.CheckSetActiveGameObjectDone(isActive, itemDelegate, QuestItem);
    }

    public virtual void ScrollCellIndex(int idx)
    {
        
    }

    public virtual void ScrollCellContent(object data)
    {
        // Does nothing until the view model exists. The data must be a QuestItemData, otherwise
        // the cast throws InvalidCastException. Master data is set directly before
        // ExecuteLoadQuestItem so the load reads this cell's quest.
        if (QuestItem == null) return;
        QuestItemData viewModelData = (QuestItemData)data;
        this.AddDataToViewModel(viewModelData);
        QuestItem.QuestItemMasterData = viewModelData.QuestItemMasterData;
        QuestItem.ExecuteLoadQuestItem();
    }

    public virtual void ScrollCellReturn()
    {

    }
    #endregion
    public override void AfterBind()
    {
        base.AfterBind();
    }

    public override void CurrentConditionValueChanged(int arg1) {
        // Both condition handlers rebuild the text from the view model and refill the bar. Each
        // takes its own argument for the changed value and reads the other value from the view
        // model.
        ConditionValue.text = string.Format(conditionFormat, QuestItem.CurrentConditionValue, QuestItem.MaxConditionValue);
        ComputeValueData(ConditionImage,arg1, QuestItem.MaxConditionValue);
    }

    public override void DescriptionChanged(string arg1) {
        QuestDescription.text = QuestItem.Description;
    }

    public override void MaxConditionValueChanged(int arg1) {
        ConditionValue.text = string.Format(conditionFormat, QuestItem.CurrentConditionValue, QuestItem.MaxConditionValue);
        ComputeValueData(ConditionImage,QuestItem.CurrentConditionValue, arg1);
    }

    public override void NameChanged(string arg1) {
        QuestName.text = QuestItem.Name;
    }

    public override void QuestIconChanged(long arg1) {
        LoadSprite(arg1, QuestIcon);
    }

    public override void RewardIconChanged(long arg1) {
        LoadSprite(arg1, RewardIcon);
    }

    public override void RewardNumChanged(string arg1) {
        RewardNum.text = QuestItem.RewardNum;
    }

    public override void IsCompleteChanged(bool arg1) {
        base.IsCompleteChanged(arg1);
        // The progress object is shown only while the quest is not complete.
        Process.SetActive(!arg1);
    }

    public override void StatusChanged(QuestStatus arg1)
    {
        base.StatusChanged(arg1);
        // None and Processing hide the mark and the cover but leave Process to IsCompleteChanged.
        // Both cleared states hide Process and show the mark; ClearReceivedReward also shows the
        // black cover. Any other value throws ArgumentOutOfRangeException.
        switch (arg1)
        {
            case QuestStatus.None:
                IconComplete.SetActive(false);
                BlackCoverRewardRecieved.SetActive(false);
                break;
            case QuestStatus.Processing:
                IconComplete.SetActive(false);
                BlackCoverRewardRecieved.SetActive(false);
                break;
            case QuestStatus.ClearNotReceivedReward:
                BlackCoverRewardRecieved.SetActive(false);
                IconComplete.SetActive(true);
                Process.SetActive(false);
                break;
            case QuestStatus.ClearReceivedReward:
                BlackCoverRewardRecieved.SetActive(true);
                IconComplete.SetActive(true);
                Process.SetActive(false);
                break;
            default:
                throw new ArgumentOutOfRangeException("arg1");
        }
    }

    private void LoadSprite(long id, Image img) {
        // The sprite is assigned in the loader's callback, not when this method returns.
        AssetLoaderManager.Instance.LoadSprite(id, (s) => {
            img.sprite = s;
        }, false);
    }

    void ComputeValueData(Image img, int currentValue, int maxValue) {        
        // The fill is current divided by maximum in float; for example 3 of 10 gives 0.3.
        float fillAmount = (currentValue * 1.0f) / maxValue;
        img.gameObject.GetComponent<Image>().fillAmount = fillAmount;
    }

    public void ShowRewardRecieve(QuestItemViewModel questItem, List<RecieveReward> rewards)
    {
        // An empty list opens nothing. Only the first reward's type chooses the popup: any type
        // other than Hero, Equip or Material opens the multiple-reward popup with the whole list.
        // Equip or Material opens the item reward popup. Hero opens the new-hero screen, with that
        // reward cast to UserHero. For example, [Equip, Gold] opens the item popup.
        if (rewards.Count <= 0)
        {
            return;
        }

        RecieveReward reward = rewards[0];

        if (reward.Type != RewardType.Hero && reward.Type != RewardType.Equip && reward.Type != RewardType.Material)
        {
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
        else 
        {
            if (reward.Type == RewardType.Equip || reward.Type == RewardType.Material)
            {
                uFrameKernel.Instance.Publish(new OpenPopupCommand
                {
                    ContentType = typeof(ShowItemRewardViewModel),
                    OnCreatedViewModel = viewModelObject =>
                    {
                        var vm = (ShowItemRewardViewModel)viewModelObject;
                        vm.Rewards = rewards;
                        vm.RewardType = reward.Type;
                    },
                });
            }
            else if (reward.Type == RewardType.Hero)
            {
                uFrameKernel.Instance.Publish(new OpenScreenCommand
                {
                    ContentType = typeof(ShowNewHeroViewModel),
                    OnCreatedViewModel = vm => {
                        var showNewHeroVM = vm as ShowNewHeroViewModel;
                        if (showNewHeroVM != null)
                        {
                            showNewHeroVM.UserHero = (UserHero)reward.Reward;
                        }
                    }
                });
            }
        }
    }

    /// <summary>
    /// Opens a waiting popup that both the success and the error callback close. The user quest id
    /// is the last UserQuest matching the row's parent quest, or 0 when none matches.
    /// </summary>
    public void ClaimReward() {
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        var lst = DataService<long, UserData>.Instance.GetAll<UserQuest>();
        var userQuestId=(long)0;
        foreach(UserQuest item in lst) {
            if(item.QuestId==QuestItem.QuestItemMasterData.QuestParentId) {
                userQuestId=item.Id;
            }
        }
        
        var request = new QuestClaimRewardRequest
        {
            UserQuestId = userQuestId,
            QuestItemId = QuestItem.QuestItemMasterData.Id
        };

        // Used together with the error callback below, which shows its own popups for four status
        // codes.
        request.SetDisableMessageError(true);

        // Called with the quest's master reward before the request is sent.
        Service<RewardService>.Instance.EnableRewardSound(QuestItem.QuestItemMasterData.Reward);

        // Saved before the request so items gained from the claim show up as a difference.
        QuantityData lastData = QuantityData.Current();

        request.Request<QuestClaimRewardResponse>(respone =>
        {
            // Set only when the owning list hooked this view model, so a row without an owner
            // skips the refresh.
            if ( QuestItem.CallBackRefeshData != null ) {
                QuestItem.CallBackRefeshData();
            }

            QuantityData newData = QuantityData.Current();
            QuantityData deltaData = QuantityData.Compare(lastData, newData);
            // The item difference is added to the response list so the popup shows it too.
            respone.RecieveRewards.AddRange(deltaData.ToRewards());

            ShowRewardRecieve(QuestItem, respone.RecieveRewards);
            // Reloads the row so it reflects the claimed state.
            QuestItem.ExecuteLoadQuestItem();
            
            Service<QuestService>.Instance.ClearQuestCompleteData(request);
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
        }, (e) =>
        {
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
            // Full hero, hero material or equip boxes open the matching full-box prompt. Reaching
            // the honor cap opens a confirm popup with localized text. Any other code only closes
            // the waiting popup.
            if ( e == com.lanbeto.aya2.flatbuffers.common.StatusCode.HERO_FULL_BOX ) {
                Service<HeroService>.Instance.ShowFullbox(ExpandSlotType.Hero);
            } else if( e == com.lanbeto.aya2.flatbuffers.common.StatusCode.HERO_MATERIAL_FULL_BOX ) {
                Service<HeroService>.Instance.ShowFullbox(ExpandSlotType.HeroMaterial);
            } else if( e == com.lanbeto.aya2.flatbuffers.common.StatusCode.EQUIP_FULL_BOX ) {
                Service<EquipService>.Instance.ShowFullbox();
            } else if( e == com.lanbeto.aya2.flatbuffers.common.StatusCode.USER_REACH_MAX_HONOR ) {
                uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand {
                    Content = Localize.Get("MAX_HONOR_POINT_API")
                });
            }
        });
    }
}
