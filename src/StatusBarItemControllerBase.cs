/*
 * Base controller for a status bar item view model. Unlike the other controllers it binds no
 * commands, so InitializeStatusBarItem is an empty hook. Initialize casts the view model to
 * StatusBarItemViewModel, which throws for any other type, and the two manager view models are
 * injected by name.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Views;



public class StatusBarItemControllerBase : uFrame.MVVM.Controller
{
    private WidgetManagerViewModel _WidgetManager;
    private HomeManagerViewModel _HomeManager;
    /// <summary>
    /// Shared manager view models are set by the container rather than by this class.
    /// </summary>
    [uFrame.IOC.Inject("WidgetManager")]
    public WidgetManagerViewModel WidgetManager
    {
        get
        {
            return _WidgetManager;
        }
        set
        {
            _WidgetManager = value;
        }
    }
    [uFrame.IOC.Inject("HomeManager")]
    public HomeManagerViewModel HomeManager
    {
        get
        {
            return _HomeManager;
        }
        set
        {
            _HomeManager = value;
        }
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeStatusBarItem(((StatusBarItemViewModel)(viewModel)));
    }
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new StatusBarItemViewModel(string.Empty);
    }
    public virtual void InitializeStatusBarItem(StatusBarItemViewModel viewModel)
    {
    }
}
