/*
 * Base controller for the widget manager view model. It binds the load and load-done commands to
 * handlers, and each handler passes the command's sender, cast with as, to an empty virtual method
 * for a derived controller to override. It also injects a WidgetManager view model, so it holds a
 * reference of the same type it manages.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Views;



public class WidgetManagerControllerBase : uFrame.MVVM.Controller
{
    private WidgetManagerViewModel _WidgetManager;
    private HomeManagerViewModel _HomeManager;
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
        // The explicit cast throws for any other view model type.
        InitializeWidgetManager(((WidgetManagerViewModel)(viewModel)));
    }
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new WidgetManagerViewModel(string.Empty);
    }
    public virtual void InitializeWidgetManager(WidgetManagerViewModel viewModel)
    {
                // An override of InitializeWidgetManager must call this base version for either
                // command to be bound here.
                viewModel.LoadWidgetDone.Action = LoadWidgetDoneHandler;
                viewModel.LoadWidget.Action = LoadWidgetHandler;
    }
    public virtual void LoadWidgetDone(WidgetManagerViewModel viewModel)
    {
    }
    public virtual void LoadWidget(WidgetManagerViewModel viewModel)
    {
    }
    public virtual void LoadWidgetDoneHandler(LoadWidgetDoneCommand command)
    {
        // A sender of another type reaches LoadWidgetDone as null.
        LoadWidgetDone(command.Sender as WidgetManagerViewModel);
    }
    public virtual void LoadWidgetHandler(LoadWidgetCommand command)
    {
        LoadWidget(command.Sender as WidgetManagerViewModel);
    }
}
