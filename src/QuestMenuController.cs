/*
 * Quest menu controller whose initialization only defers to the base, which binds no commands.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Attributes;


public partial class QuestMenuController : QuestMenuControllerBase
{
    public override void InitializeQuestMenu(QuestMenuViewModel viewModel)
    {
        base.InitializeQuestMenu(viewModel);
    }
}
