/*
 * Base controller for the quest item view model. It binds two commands to handlers that forward
 * the sender to empty virtual hooks. ClaimReward also passes the command's bool Argument through
 * unchanged.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Attributes;


public partial class QuestItemControllerBase : uFrame.MVVM.Controller
{
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeQuestItem(((QuestItemViewModel)(viewModel)));
        }
    
        public override ViewModel CreateEmpty()
        {
            return new QuestItemViewModel(string.Empty);
        }
    
    /// <summary>
    /// Skipping this in an override leaves both commands unbound.
    /// </summary>
    public virtual void InitializeQuestItem(QuestItemViewModel viewModel)
                {
                    viewModel.LoadQuestItem.Action = LoadQuestItemHandler;
                    viewModel.ClaimReward.Action = ClaimRewardHandler;
                }
    
    public virtual void LoadQuestItem(QuestItemViewModel viewModel)
    {
    }
    
    public virtual void ClaimReward(QuestItemViewModel viewModel, bool arg)
    {
    }

    public virtual void LoadQuestItemHandler(LoadQuestItemCommand command)
    {
        LoadQuestItem(command.Sender as QuestItemViewModel);
    }

    public virtual void ClaimRewardHandler(ClaimRewardCommand command)
    {
        // The sender is cast with as, so a sender that is not a QuestItemViewModel arrives as
        // null.
        ClaimReward(command.Sender as QuestItemViewModel, command.Argument);
    }
}
