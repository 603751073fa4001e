/*
 * Base controller for the SP mission view model. Initialize casts the view model and hands it to
 * InitializeQuestSPMission, which binds nine of its commands to handler methods. Each handler
 * takes the command's sender as a QuestSPMissionViewModel and forwards it to an empty virtual
 * hook. A derived controller overrides these hooks to add behaviour. Because the cast uses as, a
 * sender of another type reaches the hook as null.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Attributes;


public partial class QuestSPMissionControllerBase : uFrame.MVVM.Controller
{
        /// <summary>
        /// The cast throws InvalidCastException unless the view model is a QuestSPMissionViewModel.
        /// </summary>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeQuestSPMission(((QuestSPMissionViewModel)(viewModel)));
        }
    
        public override ViewModel CreateEmpty()
        {
            // Gives the framework a blank view model with an empty identifier.
            return new QuestSPMissionViewModel(string.Empty);
        }
    
    /// <summary>
    /// An override that skips base leaves all nine commands unbound, so they would do nothing when
    /// executed.
    /// </summary>
    public virtual void InitializeQuestSPMission(QuestSPMissionViewModel viewModel)
                {
                    viewModel.LoadQuestEvent.Action = LoadQuestEventHandler;
                    viewModel.OpenQuestAchivement.Action = OpenQuestAchivementHandler;
                    viewModel.LoadClearAllReward.Action = LoadClearAllRewardHandler;
                    viewModel.SetList.Action = SetListHandler;
                    viewModel.OpenQuestSPMission.Action = OpenQuestSPMissionHandler;
                    viewModel.LoadQuestMonthly.Action = LoadQuestMonthlyHandler;
                    viewModel.RefeshDataCalback.Action = RefeshDataCalbackHandler;
                    viewModel.LoadQuestDaily.Action = LoadQuestDailyHandler;
                    viewModel.LoadQuestWeekly.Action = LoadQuestWeeklyHandler;
                }
    
    /// <summary>
    /// Empty hooks; each one runs only through its matching handler below.
    /// </summary>
    public virtual void LoadQuestEvent(QuestSPMissionViewModel viewModel)
    {
    }
    
    public virtual void OpenQuestAchivement(QuestSPMissionViewModel viewModel)
    {
    }
    
    public virtual void LoadClearAllReward(QuestSPMissionViewModel viewModel)
    {
    }
    
    public virtual void SetList(QuestSPMissionViewModel viewModel)
    {
    }
    
    public virtual void OpenQuestSPMission(QuestSPMissionViewModel viewModel)
    {
    }
    
    public virtual void LoadQuestMonthly(QuestSPMissionViewModel viewModel)
    {
    }
    
    public virtual void RefeshDataCalback(QuestSPMissionViewModel viewModel)
    {
    }
    
    public virtual void LoadQuestDaily(QuestSPMissionViewModel viewModel)
    {
    }
    
    public virtual void LoadQuestWeekly(QuestSPMissionViewModel viewModel)
    {
    }

    /// <summary>
    /// The handlers carry no logic of their own, so overriding the hook is enough to change what a
    /// command does.
    /// </summary>
    public virtual void LoadQuestEventHandler(LoadQuestEventCommand command)
    {
        LoadQuestEvent(command.Sender as QuestSPMissionViewModel);
    }

    public virtual void OpenQuestAchivementHandler(OpenQuestAchivementCommand command)
    {
        OpenQuestAchivement(command.Sender as QuestSPMissionViewModel);
    }

    public virtual void LoadClearAllRewardHandler(LoadClearAllRewardCommand command)
    {
        LoadClearAllReward(command.Sender as QuestSPMissionViewModel);
    }

    public virtual void SetListHandler(SetListCommand command)
    {
        SetList(command.Sender as QuestSPMissionViewModel);
    }

    public virtual void OpenQuestSPMissionHandler(OpenQuestSPMissionCommand command)
    {
        OpenQuestSPMission(command.Sender as QuestSPMissionViewModel);
    }

    public virtual void LoadQuestMonthlyHandler(LoadQuestMonthlyCommand command)
    {
        LoadQuestMonthly(command.Sender as QuestSPMissionViewModel);
    }

    public virtual void RefeshDataCalbackHandler(RefeshDataCalbackCommand command)
    {
        RefeshDataCalback(command.Sender as QuestSPMissionViewModel);
    }

    public virtual void LoadQuestDailyHandler(LoadQuestDailyCommand command)
    {
        LoadQuestDaily(command.Sender as QuestSPMissionViewModel);
    }

    public virtual void LoadQuestWeeklyHandler(LoadQuestWeeklyCommand command)
    {
        LoadQuestWeekly(command.Sender as QuestSPMissionViewModel);
    }
}
