/*
 * Wraps one GuildHistoryInfo value in a reactive Info property and exposes a GoHome signal. Bind
 * must run before Info or ExecuteGoHome is used, since both dereference objects it creates.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class GuildHistoryRowViewModelBase : ViewModel {
    
    P<GuildHistoryInfo> _InfoProperty;
    Signal<GoHomeCommand> _GoHome;
    public GuildHistoryRowViewModelBase(string id) : base(id) {
    }
    public virtual P<GuildHistoryInfo> InfoProperty
    {
        get { return _InfoProperty; }
        set { _InfoProperty = value; }
    }
    public virtual GuildHistoryInfo Info
    {
        get { return InfoProperty.Value; }
        set { InfoProperty.Value = value; }
    }
    public virtual Signal<GoHomeCommand> GoHome
    {
        get { return _GoHome; }
        set { _GoHome = value; }
    }
    public override void Bind() {
        base.Bind();
        GoHome = new Signal<GoHomeCommand>(this);
        _InfoProperty = new P<GuildHistoryInfo>(this,"Info");
    }
    /// <summary>
    /// Each call sends a new GoHomeCommand; without Bind beforehand, GoHome is null and this
    /// throws.
    /// </summary>
    public virtual void ExecuteGoHome() {
        GoHome.OnNext(new GoHomeCommand());
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("GoHome", GoHome) { ParameterType = typeof(void) });
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Registered with all flags false, as a plain value property.
        list.Add(new ViewModelPropertyInfo(_InfoProperty, false, false, false, false));
    }
}
