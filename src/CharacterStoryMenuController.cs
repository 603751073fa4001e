using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Zallero.Zip.Controllers;

public class CharacterStoryMenuController : CharacterStoryMenuControllerBase
{
    public override void InitializeCharacterStoryMenu(CharacterStoryMenuViewModel viewModel)
    {
        base.InitializeCharacterStoryMenu(viewModel);
    }
}
