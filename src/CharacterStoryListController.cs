using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Zallero.Zip.Controllers;

public class CharacterStoryListController : CharacterStoryListControllerBase
{
    public override void InitializeCharacterStoryList(CharacterStoryListViewModel viewModel)
    {
        base.InitializeCharacterStoryList(viewModel);
    }
}
