/*
 * Provides a single parameterless OkLeave command and no properties. Bind creates its Signal, and
 * ExecuteOkLeave emits a new command on it, so it must follow Bind. FillCommands registers the
 * command as OkLeave with a void parameter type.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class PopupLeaveBattleViewModelBase : ViewModel
{
    private Signal<OkLeaveCommand> _OkLeave;
    public PopupLeaveBattleViewModelBase(string id) : base(id)
    {
    }
    public virtual Signal<OkLeaveCommand> OkLeave
    {
        get { return _OkLeave; }
        set { _OkLeave = value; }
    }
    public override void Bind()
    {
        base.Bind();
        OkLeave = new Signal<OkLeaveCommand>(this);
    }
    public virtual void ExecuteOkLeave()
    {
        OkLeave.OnNext(new OkLeaveCommand());
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OkLeave", OkLeave) { ParameterType = typeof (void)});
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
