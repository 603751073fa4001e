/*
 * Story menu controller whose initialize handler only calls the base initialization.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Zallero.Zip.Controllers;

public class StoryMenuController : StoryMenuControllerBase
{
    public override void InitializeStoryMenu(StoryMenuViewModel viewModel)
    {
        base.InitializeStoryMenu(viewModel);
    }
}
