/*
 * Base controller for the home page view model. It binds the mailbox, hero and gacha commands to
 * handlers. Each handler takes the command's sender as a HomePageViewModel and forwards it to an
 * empty virtual method for a derived controller to override. The two manager view models come in
 * by named injection.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;



public class HomePageControllerBase : uFrame.MVVM.Controller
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
        // The cast throws for any other view model type.
        InitializeHomePage(((HomePageViewModel)(viewModel)));
    }
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HomePageViewModel(string.Empty);
    }
    public virtual void InitializeHomePage(HomePageViewModel viewModel)
    {
                // A derived InitializeHomePage must call this base version, or none of the three
                // commands is bound here.
                viewModel.OnHomeOpenMailbox.Action = OnHomeOpenMailboxHandler;
                viewModel.OnLoadHero.Action = OnLoadHeroHandler;
                viewModel.OnHomeOpenGacha.Action = OnHomeOpenGachaHandler;
    }
    public virtual void OnHomeOpenMailbox(HomePageViewModel viewModel)
    {
    }
    public virtual void OnLoadHero(HomePageViewModel viewModel)
    {
    }
    public virtual void OnHomeOpenGacha(HomePageViewModel viewModel)
    {
    }
    public virtual void OnHomeOpenMailboxHandler(OnHomeOpenMailboxCommand command)
    {
        // A sender that is not a HomePageViewModel arrives as null through the as-cast.
        OnHomeOpenMailbox(command.Sender as HomePageViewModel);
    }
    public virtual void OnLoadHeroHandler(OnLoadHeroCommand command)
    {
        OnLoadHero(command.Sender as HomePageViewModel);
    }
    public virtual void OnHomeOpenGachaHandler(OnHomeOpenGachaCommand command)
    {
        OnHomeOpenGacha(command.Sender as HomePageViewModel);
    }
}
