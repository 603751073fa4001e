/*
 * Base controller for the quest menu view model. Initialize casts the view model and calls
 * InitializeQuestMenu, an empty hook. CreateEmpty returns a QuestMenuViewModel with an empty
 * identifier.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Attributes;


public partial class QuestMenuControllerBase : uFrame.MVVM.Controller
{
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeQuestMenu(((QuestMenuViewModel)(viewModel)));
        }
    
        public override ViewModel CreateEmpty()
        {
            return new QuestMenuViewModel(string.Empty);
        }
    
    public virtual void InitializeQuestMenu(QuestMenuViewModel viewModel)
    {
    }
}
