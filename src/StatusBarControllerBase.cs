/*
 * Base controller for the status bar view model. InitializeStatusBar binds nine commands, each to
 * a handler: opening settings, chat, the time manager, the newbie quest and the pass bonus,
 * closing the newbie quest, refreshing, the back click and data reload. Each handler casts the
 * command's sender to StatusBarViewModel with as and calls an empty virtual method. Overrides in a
 * derived controller supply the behavior, and the two manager view models arrive by named
 * injection.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Views;



public class StatusBarControllerBase : uFrame.MVVM.Controller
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
        // The explicit cast throws for any view model that is not a StatusBarViewModel.
        InitializeStatusBar(((StatusBarViewModel)(viewModel)));
    }
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new StatusBarViewModel(string.Empty);
    }
    public virtual void InitializeStatusBar(StatusBarViewModel viewModel)
    {
                // An override that skips this base call leaves all nine commands unbound by this
                // controller.
                viewModel.OpenSetting.Action = OpenSettingHandler;
                viewModel.OpenChat.Action = OpenChatHandler;
                viewModel.OpenTimeManager.Action = OpenTimeManagerHandler;
                viewModel.OpenQuestNewbie.Action = OpenQuestNewbieHandler;
                viewModel.OpenPassBonus.Action = OpenPassBonusHandler;
                viewModel.CloseQuestNewbie.Action = CloseQuestNewbieHandler;
                viewModel.RefreshStatusBar.Action = RefreshStatusBarHandler;
                viewModel.ClickBackStatusBar.Action = ClickBackStatusBarHandler;
                // HomeManagerController.LoadHomeEnd executes this command on the widget manager's
                // status bar, when one exists, so an override of ReloadData runs after each home
                // load.
                viewModel.ReloadData.Action = ReloadDataHandler;
    }
    public virtual void OpenSetting(StatusBarViewModel viewModel)
    {
    }
    public virtual void OpenChat(StatusBarViewModel viewModel)
    {
    }
    public virtual void OpenTimeManager(StatusBarViewModel viewModel)
    {
    }
    public virtual void OpenQuestNewbie(StatusBarViewModel viewModel)
    {
    }
    public virtual void OpenPassBonus(StatusBarViewModel viewModel)
    {
    }
    public virtual void CloseQuestNewbie(StatusBarViewModel viewModel)
    {
    }
    public virtual void RefreshStatusBar(StatusBarViewModel viewModel)
    {
    }
    public virtual void ClickBackStatusBar(StatusBarViewModel viewModel)
    {
    }
    public virtual void ReloadData(StatusBarViewModel viewModel)
    {
    }
    public virtual void OpenSettingHandler(OpenSettingCommand command)
    {
        // A sender of another type reaches OpenSetting as null instead of failing in the cast, and
        // every handler below does the same.
        OpenSetting(command.Sender as StatusBarViewModel);
    }
    public virtual void OpenChatHandler(OpenChatCommand command)
    {
        OpenChat(command.Sender as StatusBarViewModel);
    }
    public virtual void OpenTimeManagerHandler(OpenTimeManagerCommand command)
    {
        OpenTimeManager(command.Sender as StatusBarViewModel);
    }
    public virtual void OpenQuestNewbieHandler(OpenQuestNewbieCommand command)
    {
        OpenQuestNewbie(command.Sender as StatusBarViewModel);
    }
    public virtual void OpenPassBonusHandler(OpenPassBonusCommand command)
    {
        OpenPassBonus(command.Sender as StatusBarViewModel);
    }
    public virtual void CloseQuestNewbieHandler(CloseQuestNewbieCommand command)
    {
        CloseQuestNewbie(command.Sender as StatusBarViewModel);
    }
    public virtual void RefreshStatusBarHandler(RefreshStatusBarCommand command)
    {
        RefreshStatusBar(command.Sender as StatusBarViewModel);
    }
    public virtual void ClickBackStatusBarHandler(ClickBackStatusBarCommand command)
    {
        ClickBackStatusBar(command.Sender as StatusBarViewModel);
    }
    public virtual void ReloadDataHandler(ReloadDataCommand command)
    {
        // None of these commands carries an argument that is forwarded; only the sender is passed
        // on.
        ReloadData(command.Sender as StatusBarViewModel);
    }
}
