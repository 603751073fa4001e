/*
 * Base controller for the home manager view model. InitializeHomeManager binds each of the view
 * model's six commands to a handler. Each handler takes the command's sender as a
 * HomeManagerViewModel and forwards it to a virtual method that is empty here and is meant to be
 * overridden. Both manager view models are injected by name.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Views;



public class HomeManagerControllerBase : uFrame.MVVM.Controller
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
        // The explicit cast throws if this controller is given a view model of another type, so it
        // must be paired only with HomeManagerViewModel instances.
        InitializeHomeManager(((HomeManagerViewModel)(viewModel)));
    }
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HomeManagerViewModel(string.Empty);
    }
    public virtual void InitializeHomeManager(HomeManagerViewModel viewModel)
    {
                // The bindings are made here, so an override of InitializeHomeManager must call
                // this base version or these commands stay unbound by this controller.
                viewModel.LoadHome.Action = LoadHomeHandler;
                viewModel.UnloadHomeDone.Action = UnloadHomeDoneHandler;
                viewModel.UnLoadHome.Action = UnLoadHomeHandler;
                viewModel.LoadHomeEnd.Action = LoadHomeEndHandler;
                viewModel.ToggleColorCamera.Action = ToggleColorCameraHandler;
                viewModel.LoadHomeDone.Action = LoadHomeDoneHandler;
    }
    public virtual void LoadHome(HomeManagerViewModel viewModel)
    {
    }
    public virtual void UnloadHomeDone(HomeManagerViewModel viewModel)
    {
    }
    public virtual void UnLoadHome(HomeManagerViewModel viewModel)
    {
    }
    public virtual void LoadHomeEnd(HomeManagerViewModel viewModel)
    {
    }
    public virtual void LoadHomeDone(HomeManagerViewModel viewModel)
    {
    }
    public virtual void LoadHomeHandler(LoadHomeCommand command)
    {
        // The as-cast gives null instead of throwing when the sender is not a
        // HomeManagerViewModel, and that null reaches LoadHome unchanged; the handlers below all
        // behave the same way.
        LoadHome(command.Sender as HomeManagerViewModel);
    }
    public virtual void UnloadHomeDoneHandler(UnloadHomeDoneCommand command)
    {
        UnloadHomeDone(command.Sender as HomeManagerViewModel);
    }
    public virtual void UnLoadHomeHandler(UnLoadHomeCommand command)
    {
        UnLoadHome(command.Sender as HomeManagerViewModel);
    }
    public virtual void LoadHomeEndHandler(LoadHomeEndCommand command)
    {
        LoadHomeEnd(command.Sender as HomeManagerViewModel);
    }
    public virtual void ToggleColorCameraHandler(ToggleColorCameraCommand command)
    {
        // ToggleColorCamera is the only method here that also receives the command's boolean
        // argument.
        ToggleColorCamera(command.Sender as HomeManagerViewModel, command.Argument);
    }
    public virtual void LoadHomeDoneHandler(LoadHomeDoneCommand command)
    {
        LoadHomeDone(command.Sender as HomeManagerViewModel);
    }
    public virtual void ToggleColorCamera(HomeManagerViewModel viewModel, bool arg)
    {
    }
}
