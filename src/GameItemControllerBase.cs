/*
 * Connects GameItemViewModel to the controller lifecycle; CreateEmpty builds a fresh instance, and
 * Initialize forwards it, after base setup, to an empty overridable hook.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GameItemControllerBase : Controller {

    public GameItemControllerBase()
    {

    }


    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
		InitializeGameItem((GameItemViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new GameItemViewModel(string.Empty);
    }

    /// <summary>
    /// Overrides run only after base initialization has finished.
    /// </summary>
    public virtual void InitializeGameItem(GameItemViewModel viewModel)
    {
    }

    
    
}
