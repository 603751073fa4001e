/*
 * Base controller for the news menu. It creates empty NewsMenuViewModel instances and calls
 * InitializeNewsMenu after base initialization; that method wires nothing here.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine.Events;

public class NewsMenuControllerBase : Controller
{
    public NewsMenuControllerBase()
    {
    }

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // A view model of another type reaches InitializeNewsMenu as null.
        InitializeNewsMenu(viewModel as NewsMenuViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new NewsMenuViewModel(string.Empty);
    }

    public virtual void InitializeNewsMenu(NewsMenuViewModel viewModel)
    {
    }
}
