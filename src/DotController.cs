/*
 * Controller for the dot view model; its initialization only defers to the base class.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
public class DotController : DotControllerBase
{


    /// <summary> 
    /// Initialize View/ViewModel Logic 
    /// </summary>
    public override void InitializeDot(DotViewModel viewModel)
    {
        base.InitializeDot(viewModel);
    }
}
