/*
 * Offers parameterless cancel and ok commands for the continue popup, and no properties. Bind
 * creates the two Signals that ExecuteCancelContinue and ExecuteOkContinue emit fresh command
 * objects on, so Bind has to come first. FillCommands registers both commands with a void
 * parameter type.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class PopupContinueBattleViewModelBase : ViewModel
{
    private Signal<CancelContinueCommand> _CancelContinue;
    private Signal<OkContinueCommand> _OkContinue;
    public PopupContinueBattleViewModelBase(string id) : base(id)
    {
    }
    public virtual Signal<CancelContinueCommand> CancelContinue
    {
        get { return _CancelContinue; }
        set { _CancelContinue = value; }
    }
    public virtual Signal<OkContinueCommand> OkContinue
    {
        get { return _OkContinue; }
        set { _OkContinue = value; }
    }
    public override void Bind()
    {
        base.Bind();
        CancelContinue = new Signal<CancelContinueCommand>(this);
        OkContinue = new Signal<OkContinueCommand>(this);
    }
    public virtual void ExecuteCancelContinue()
    {
        // Only emits the command; the subclass's Ok and Cancel actions are not invoked by these
        // methods.
        CancelContinue.OnNext(new CancelContinueCommand());
    }
    public virtual void ExecuteOkContinue()
    {
        OkContinue.OnNext(new OkContinueCommand());
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("CancelContinue", CancelContinue) { ParameterType = typeof (void)});
        list.Add(new ViewModelCommandInfo("OkContinue", OkContinue) { ParameterType = typeof (void)});
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
