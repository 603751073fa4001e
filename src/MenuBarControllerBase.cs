/*
 * Base controller for the menu bar view model. InitializeMenuBar binds eight commands, one toggle
 * and seven that open menus, each to its own handler. Each handler casts the command's sender to
 * MenuBarViewModel with as and calls a virtual method that is empty here, so all behavior comes
 * from overrides. The widget and home manager view models are set through named injection.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Views;



public class MenuBarControllerBase : uFrame.MVVM.Controller
{
    private WidgetManagerViewModel _WidgetManager;
    private HomeManagerViewModel _HomeManager;
    /// <summary>
    /// The IOC container fills this under the name WidgetManager; this class never assigns it
    /// itself.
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
        // The explicit cast throws on any other view model type, so this controller serves only
        // MenuBarViewModel instances.
        InitializeMenuBar(((MenuBarViewModel)(viewModel)));
    }
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new MenuBarViewModel(string.Empty);
    }
    public virtual void InitializeMenuBar(MenuBarViewModel viewModel)
    {
                // An override of InitializeMenuBar must call this base version, or none of these
                // eight bindings is made.
                viewModel.ToggleMenu.Action = ToggleMenuHandler;
                viewModel.OpenGuildMenu.Action = OpenGuildMenuHandler;
                viewModel.OpenHeroMenu.Action = OpenHeroMenuHandler;
                viewModel.OpenQuestMenu.Action = OpenQuestMenuHandler;
                viewModel.OpenSocialMenu.Action = OpenSocialMenuHandler;
                viewModel.OpenAdventureMenu.Action = OpenAdventureMenuHandler;
                viewModel.OpenChallengeMenu.Action = OpenChallengeMenuHandler;
                viewModel.OpenEquipMenu.Action = OpenEquipMenuHandler;
    }
    public virtual void OpenGuildMenu(MenuBarViewModel viewModel)
    {
    }
    public virtual void OpenHeroMenu(MenuBarViewModel viewModel)
    {
    }
    public virtual void OpenQuestMenu(MenuBarViewModel viewModel)
    {
    }
    public virtual void OpenSocialMenu(MenuBarViewModel viewModel)
    {
    }
    public virtual void OpenAdventureMenu(MenuBarViewModel viewModel)
    {
    }
    public virtual void OpenChallengeMenu(MenuBarViewModel viewModel)
    {
    }
    public virtual void OpenEquipMenu(MenuBarViewModel viewModel)
    {
    }
    public virtual void ToggleMenuHandler(ToggleMenuCommand command)
    {
        // ToggleMenu is the only path here that also receives the command's boolean argument.
        ToggleMenu(command.Sender as MenuBarViewModel, command.Argument);
    }
    public virtual void OpenGuildMenuHandler(OpenGuildMenuCommand command)
    {
        // A sender that is not a MenuBarViewModel reaches OpenGuildMenu as null, and the six open
        // handlers below follow the same pattern.
        OpenGuildMenu(command.Sender as MenuBarViewModel);
    }
    public virtual void OpenHeroMenuHandler(OpenHeroMenuCommand command)
    {
        OpenHeroMenu(command.Sender as MenuBarViewModel);
    }
    public virtual void OpenQuestMenuHandler(OpenQuestMenuCommand command)
    {
        OpenQuestMenu(command.Sender as MenuBarViewModel);
    }
    public virtual void OpenSocialMenuHandler(OpenSocialMenuCommand command)
    {
        OpenSocialMenu(command.Sender as MenuBarViewModel);
    }
    public virtual void OpenAdventureMenuHandler(OpenAdventureMenuCommand command)
    {
        OpenAdventureMenu(command.Sender as MenuBarViewModel);
    }
    public virtual void OpenChallengeMenuHandler(OpenChallengeMenuCommand command)
    {
        OpenChallengeMenu(command.Sender as MenuBarViewModel);
    }
    public virtual void OpenEquipMenuHandler(OpenEquipMenuCommand command)
    {
        OpenEquipMenu(command.Sender as MenuBarViewModel);
    }
    /// <summary>
    /// Although it is declared last, ToggleMenu is bound first, and its arg comes unchanged from
    /// the command's Argument.
    /// </summary>
    public virtual void ToggleMenu(MenuBarViewModel viewModel, bool arg)
    {
    }
}
