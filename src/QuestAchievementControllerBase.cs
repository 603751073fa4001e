/*
 * Base controller for the quest achievement view model. Initialize casts the view model and binds
 * six of its commands to handler methods. Each handler takes the command's sender as a
 * QuestAchievementViewModel and forwards it to an empty virtual method for a derived controller to
 * override. Because the cast uses as, a sender of another type arrives as null.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Attributes;


public partial class QuestAchievementControllerBase : uFrame.MVVM.Controller
{
        /// <summary>
        /// The cast throws InvalidCastException unless the view model is a
        /// QuestAchievementViewModel.
        /// </summary>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeQuestAchievement(((QuestAchievementViewModel)(viewModel)));
        }
    
        public override ViewModel CreateEmpty()
        {
            return new QuestAchievementViewModel(string.Empty);
        }
    
    /// <summary>
    /// Overriding this without calling base leaves the six commands with no Action, so executing
    /// them would not reach the handlers.
    /// </summary>
    public virtual void InitializeQuestAchievement(QuestAchievementViewModel viewModel)
                {
                    viewModel.ClaimAll.Action = ClaimAllHandler;
                    viewModel.LoadQuestSocial.Action = LoadQuestSocialHandler;
                    viewModel.LoadQuestTraining.Action = LoadQuestTrainingHandler;
                    viewModel.SetList.Action = SetListHandler;
                    viewModel.LoadQuestAdventure.Action = LoadQuestAdventureHandler;
                    viewModel.LoadQuestEquip.Action = LoadQuestEquipHandler;
                }
    
    /// <summary>
    /// Empty hooks; all behaviour lives in the derived controller's overrides.
    /// </summary>
    public virtual void ClaimAll(QuestAchievementViewModel viewModel)
    {
    }
    
    public virtual void LoadQuestSocial(QuestAchievementViewModel viewModel)
    {
    }
    
    public virtual void LoadQuestTraining(QuestAchievementViewModel viewModel)
    {
    }
    
    public virtual void SetList(QuestAchievementViewModel viewModel)
    {
    }
    
    public virtual void LoadQuestAdventure(QuestAchievementViewModel viewModel)
    {
    }
    
    public virtual void LoadQuestEquip(QuestAchievementViewModel viewModel)
    {
    }

    /// <summary>
    /// Each handler only unwraps the sender and forwards it, so overriding the hook is enough to
    /// change behaviour.
    /// </summary>
    public virtual void ClaimAllHandler(ClaimAllCommand command)
    {
        ClaimAll(command.Sender as QuestAchievementViewModel);
    }

    public virtual void LoadQuestSocialHandler(LoadQuestSocialCommand command)
    {
        LoadQuestSocial(command.Sender as QuestAchievementViewModel);
    }

    public virtual void LoadQuestTrainingHandler(LoadQuestTrainingCommand command)
    {
        LoadQuestTraining(command.Sender as QuestAchievementViewModel);
    }

    public virtual void SetListHandler(SetListCommand command)
    {
        SetList(command.Sender as QuestAchievementViewModel);
    }

    public virtual void LoadQuestAdventureHandler(LoadQuestAdventureCommand command)
    {
        LoadQuestAdventure(command.Sender as QuestAchievementViewModel);
    }

    public virtual void LoadQuestEquipHandler(LoadQuestEquipCommand command)
    {
        LoadQuestEquip(command.Sender as QuestAchievementViewModel);
    }
}
