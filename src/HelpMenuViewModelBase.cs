/*
 * Holds the help menu state: the current page property, the collection of pages and the
 * LoadHelpMenu signal. Bind creates all three, so they are null until Bind has run. Current reads
 * and writes through CurrentProperty. FillCommands and FillProperties list the signal and both
 * members for the framework.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;

/// <summary>
/// Explanatory menu ScreenHelp
/// </summary>
public class HelpMenuViewModelBase : ViewModel
{
    /// <summary>
    /// Backing property for Current; created in Bind.
    /// </summary>
    private P<PageViewModel> _CurrentProperty;
    /// <summary>
    /// Backing collection for Pages; created in Bind.
    /// </summary>
    private ModelCollection<PageViewModel> _Pages;
    private Signal<LoadHelpMenuCommand> _LoadHelpMenu;
    
    public HelpMenuViewModelBase(string id) : 
            base(id)
    {
    }
    
    /// <summary>
    /// Explanatory page currently shown
    /// </summary>
    public virtual P<PageViewModel> CurrentProperty
    {
        get
        {
            return _CurrentProperty;
        }
        set
        {
            _CurrentProperty = value;
        }
    }

    /// <summary>
    /// Shortcut to CurrentProperty.Value; using it before Bind throws, because CurrentProperty is
    /// still null.
    /// </summary>
    public virtual PageViewModel Current
    {
        get
        {
            return CurrentProperty.Value;
        }

        set
        {
            CurrentProperty.Value = value;
        }
    }
    
    /// <summary>
    /// List of explanatory page
    /// </summary>
    public virtual ModelCollection<PageViewModel> Pages
    {
        get
        {
            return _Pages;
        }
        set
        {
            _Pages = value;
        }
    }
    
    /// <summary>
    /// Display explanatory menu
    /// </summary>
    public virtual Signal<LoadHelpMenuCommand> LoadHelpMenu
    {
        get
        {
            return _LoadHelpMenu;
        }
        set
        {
            _LoadHelpMenu = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();

        // The signal is assigned through its property setter while the other two go straight to
        // their fields; both ways fill the backing field.
        LoadHelpMenu = new Signal<LoadHelpMenuCommand>(this);
        _CurrentProperty = new P<PageViewModel>(this, "Current");
        _Pages = new ModelCollection<PageViewModel>(this, "Pages");
    }
    
    /// <summary>
    /// Raises LoadHelpMenu with a new command; the controller's handler receives it once
    /// InitializeHelpMenu has set the signal's Action.
    /// </summary>
    public virtual void ExecuteLoadHelpMenu()
    {
        LoadHelpMenu.OnNext(new LoadHelpMenuCommand());
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // ParameterType void marks the command as taking no argument.
        list.Add(new ViewModelCommandInfo("LoadHelpMenu", LoadHelpMenu){ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CurrentProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Pages, true, true, false, false));
    }
}
