/*
 * Base controller for the newbie quest view model. Initialize casts the view model and binds its
 * LoadQuestData command to a handler that forwards the sender to an empty virtual LoadQuestData
 * hook, which the derived controller overrides.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Attributes;


public partial class QuestNewbieControllerBase : uFrame.MVVM.Controller
{
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeQuestNewbie(((QuestNewbieViewModel)(viewModel)));
        }
    
        public override ViewModel CreateEmpty()
        {
            return new QuestNewbieViewModel(string.Empty);
        }
    
    /// <summary>
    /// Without this binding, LoadQuestData commands would never reach the controller.
    /// </summary>
    public virtual void InitializeQuestNewbie(QuestNewbieViewModel viewModel)
                {
                    viewModel.LoadQuestData.Action = LoadQuestDataHandler;
                }
    
    public virtual void LoadQuestData(QuestNewbieViewModel viewModel)
    {
    }

    /// <summary>
    /// A sender that is not a QuestNewbieViewModel arrives as null.
    /// </summary>
    public virtual void LoadQuestDataHandler(LoadQuestDataCommand command)
    {
        LoadQuestData(command.Sender as QuestNewbieViewModel);
    }
}
