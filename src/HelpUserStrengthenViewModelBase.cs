/*
 * Provides four parameterless navigation commands (continue, hero menu, back and gacha top) and no
 * properties. Bind builds one Signal per command. Each Execute method emits a fresh command object
 * on its matching Signal, and FillCommands publishes all four by name with a void parameter type.
 * Every Execute method needs Bind to have run first, because the backing fields start null.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class HelpUserStrengthenViewModelBase : ViewModel
{
    private Signal<OnContinueCommand> _OnContinue;
    private Signal<OnHeroMenuCommand> _OnHeroMenu;
    private Signal<OnBackCommand> _OnBack;
    private Signal<OnGachaTopCommand> _OnGachaTop;
    public HelpUserStrengthenViewModelBase(string id) : base(id)
    {
    }
    public virtual Signal<OnContinueCommand> OnContinue
    {
        get { return _OnContinue; }
        set { _OnContinue = value; }
    }
    public virtual Signal<OnHeroMenuCommand> OnHeroMenu
    {
        get { return _OnHeroMenu; }
        set { _OnHeroMenu = value; }
    }
    public virtual Signal<OnBackCommand> OnBack
    {
        get { return _OnBack; }
        set { _OnBack = value; }
    }
    public virtual Signal<OnGachaTopCommand> OnGachaTop
    {
        get { return _OnGachaTop; }
        set { _OnGachaTop = value; }
    }
    public override void Bind()
    {
        base.Bind();
        // The Signals are assigned through the virtual setters, so a subclass that overrides one
        // of these setters sees the assignment.
        OnContinue = new Signal<OnContinueCommand>(this);
        OnHeroMenu = new Signal<OnHeroMenuCommand>(this);
        OnBack = new Signal<OnBackCommand>(this);
        OnGachaTop = new Signal<OnGachaTopCommand>(this);
    }
    public virtual void ExecuteOnContinue()
    {
        OnContinue.OnNext(new OnContinueCommand());
    }
    public virtual void ExecuteOnHeroMenu()
    {
        OnHeroMenu.OnNext(new OnHeroMenuCommand());
    }
    public virtual void ExecuteOnBack()
    {
        OnBack.OnNext(new OnBackCommand());
    }
    public virtual void ExecuteOnGachaTop()
    {
        OnGachaTop.OnNext(new OnGachaTopCommand());
    }
    /// <summary>
    /// Each entry pairs a name string with the Signal object itself, so the list holds whatever
    /// Signals exist at call time; before Bind those are null.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnContinue", OnContinue) { ParameterType = typeof (void)});
        list.Add(new ViewModelCommandInfo("OnHeroMenu", OnHeroMenu) { ParameterType = typeof (void)});
        list.Add(new ViewModelCommandInfo("OnBack", OnBack) { ParameterType = typeof (void)});
        list.Add(new ViewModelCommandInfo("OnGachaTop", OnGachaTop) { ParameterType = typeof (void)});
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
