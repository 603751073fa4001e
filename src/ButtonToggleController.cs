using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
/// <summary>
/// Flips visibility on toggle, except when the toggle sits in a tab menu.
/// </summary>
public class ButtonToggleController : ButtonToggleControllerBase
{


    /// <summary> 
    /// Initialize View/ViewModel Logic 
    /// </summary>
    public override void InitializeButtonToggle(ButtonToggleViewModel viewModel)
    {
        base.InitializeButtonToggle(viewModel);
    }


    /// <summary> 
    /// Handling for the Toggle Command 
    /// </summary>
    public override void Toggle(ButtonToggleViewModel viewModel)
    {
        base.Toggle(viewModel);

        // A tab menu toggle leaves Visible to the tab menu, which shows only the opened tab and
        // records it as CurrentTab.
        if (viewModel.InTabMenu)
        {
            return;
        }

        viewModel.Visible = !viewModel.Visible;
    }
}
