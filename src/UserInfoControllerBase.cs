/*
 * Base controller for the user info view model. It binds the init and load commands to handlers.
 * Each handler takes the command's sender as a UserInfoViewModel and passes it to an empty virtual
 * method, leaving the behavior to a derived controller.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Views;



public class UserInfoControllerBase : uFrame.MVVM.Controller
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
        // The cast throws if a view model of another type is passed.
        InitializeUserInfo(((UserInfoViewModel)(viewModel)));
    }
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new UserInfoViewModel(string.Empty);
    }
    public virtual void InitializeUserInfo(UserInfoViewModel viewModel)
    {
                // Both bindings depend on this base initializer running; an override that skips it
                // leaves them unbound.
                viewModel.InitUserInfo.Action = InitUserInfoHandler;
                viewModel.LoadUserInfo.Action = LoadUserInfoHandler;
    }
    public virtual void InitUserInfo(UserInfoViewModel viewModel)
    {
    }
    public virtual void LoadUserInfo(UserInfoViewModel viewModel)
    {
    }
    public virtual void InitUserInfoHandler(InitUserInfoCommand command)
    {
        // A sender that is not a UserInfoViewModel becomes null through the as-cast.
        InitUserInfo(command.Sender as UserInfoViewModel);
    }
    public virtual void LoadUserInfoHandler(LoadUserInfoCommand command)
    {
        LoadUserInfo(command.Sender as UserInfoViewModel);
    }
}
