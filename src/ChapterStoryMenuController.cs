using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Zallero.Zip.Controllers;

public class ChapterStoryMenuController : ChapterStoryMenuControllerBase
{
    public override void InitializeChapterStoryMenu(ChapterStoryMenuViewModel viewModel)
    {
        base.InitializeChapterStoryMenu(viewModel);
    }
}
