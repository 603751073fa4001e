/*
 * SP mission controller whose two overrides only defer to the base; the base Initialize already
 * calls InitializeQuestSPMission, which binds the nine commands.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Attributes;


public partial class QuestSPMissionController : QuestSPMissionControllerBase
{
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
        }
    
    public override void InitializeQuestSPMission(QuestSPMissionViewModel viewModel)
    {
        base.InitializeQuestSPMission(viewModel);
    }
}
