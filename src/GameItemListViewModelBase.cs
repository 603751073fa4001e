/*
 * Declares a view model with two parameterless command signals, LoadItemMenu and SetList. Bind
 * creates both signals, so ExecuteLoadItemMenu, ExecuteSetList and FillCommands must run after
 * Bind, or they read unset signals.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class GameItemListViewModelBase : ViewModel {
    
    private Signal<LoadItemMenuCommand> _LoadItemMenu;
    
    private Signal<SetListCommand> _SetList;
    
    public GameItemListViewModelBase (string id) : 
            base(id) {
    }

    public virtual Signal<LoadItemMenuCommand> LoadItemMenu {
        get {
            return _LoadItemMenu;
        }
        set {
            _LoadItemMenu = value;
        }
    }

    public virtual Signal<SetListCommand> SetList {
        get {
            return _SetList;
        }
        set {
            _SetList = value;
        }
    }

    /// <summary>
    /// Runs the base binding first, then gives each property a new signal that takes this view
    /// model as its constructor argument.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.LoadItemMenu = new Signal<LoadItemMenuCommand>(this);
        this.SetList = new Signal<SetListCommand>(this);
    }

    /// <summary>
    /// Each call publishes a new, empty command object through the current signal.
    /// </summary>
    public virtual void ExecuteLoadItemMenu() {
        this.LoadItemMenu.OnNext(new LoadItemMenuCommand());
    }

    public virtual void ExecuteSetList() {
        this.SetList.OnNext(new SetListCommand());
    }

    /// <summary>
    /// Registers both signals by name with ParameterType void, since neither command takes an
    /// argument.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadItemMenu", LoadItemMenu) {
                    ParameterType = typeof(void)
                }
        );
        list.Add(new ViewModelCommandInfo("SetList", SetList) {
                    ParameterType = typeof(void)
                }
        );
    }

    /// <summary>
    /// Adds no properties beyond those the base registers.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
