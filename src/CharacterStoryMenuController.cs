using System.Collections;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Zallero.Zip.Controllers;

/// <summary>
/// The character story menu: one entry for each hero category of the master data.
/// </summary>
public class CharacterStoryMenuController : CharacterStoryMenuControllerBase
{
    public override void InitializeCharacterStoryMenu(CharacterStoryMenuViewModel viewModel)
    {
        base.InitializeCharacterStoryMenu(viewModel);
    }

    public override void LoadCharacterStoryMenu(CharacterStoryMenuViewModel viewModel)
    {
        base.LoadCharacterStoryMenu(viewModel);

        // Disposes any earlier load first, so a quick reload cannot leave two coroutines both
        // filling Categories.
        Utilities.Dispose(viewModel.ReloadDisposable);
        viewModel.ReloadDisposable = Observable
            .FromCoroutine(() => LoadComponents(viewModel))
            .Subscribe(i => { }, () => { });
    }

    private IEnumerator LoadComponents(CharacterStoryMenuViewModel viewModel)
    {
        Utilities.ClearListViewModel(viewModel.Categories);
        yield return new WaitForEndOfFrame();

        foreach (var category in Service<MasterHeroCategoryService>.Instance.MasterHeroCategories)
        {
            var model = this.CreateViewModel<HeroCategoryViewModel>(null);
            model.Master = category;
            viewModel.Categories.Add(model);
        }
    }
}
