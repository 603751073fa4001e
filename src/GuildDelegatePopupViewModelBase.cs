/*
 * Holds a popup's GuildScreenViewModel reference, a ListMember collection of member row view
 * models, and Close and LoadList signals. Bind creates all of them and must precede any use of
 * GuildScreen, ListMember or the Execute methods. A consumer fills ListMember and reacts to the
 * commands that ExecuteLoadList and ExecuteClose push.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class GuildDelegatePopupViewModelBase : ViewModel {
    
    P<GuildScreenViewModel> _GuildScreenProperty;
    ModelCollection<GuildMemberRowViewModel> _ListMember;
    Signal<CloseCommand> _Close;
    Signal<LoadListCommand> _LoadList;
    public GuildDelegatePopupViewModelBase(string id) : base(id) {
    }
    public virtual P<GuildScreenViewModel> GuildScreenProperty
    {
        get { return _GuildScreenProperty; }
        set { _GuildScreenProperty = value; }
    }
    /// <summary>
    /// Goes through GuildScreenProperty.Value, so it throws before Bind creates the property.
    /// </summary>
    public virtual GuildScreenViewModel GuildScreen
    {
        get { return GuildScreenProperty.Value; }
        set { GuildScreenProperty.Value = value; }
    }
    /// <summary>
    /// Bind assigns a new collection instance on each call, so earlier subscribers keep the old
    /// one.
    /// </summary>
    public virtual ModelCollection<GuildMemberRowViewModel> ListMember
    {
        get { return _ListMember; }
        set { _ListMember = value; }
    }
    public virtual Signal<CloseCommand> Close
    {
        get { return _Close; }
        set { _Close = value; }
    }
    public virtual Signal<LoadListCommand> LoadList
    {
        get { return _LoadList; }
        set { _LoadList = value; }
    }
    public override void Bind() {
        base.Bind();
        Close = new Signal<CloseCommand>(this);
        LoadList = new Signal<LoadListCommand>(this);
        _GuildScreenProperty = new P<GuildScreenViewModel>(this,"GuildScreen");
        _ListMember = new ModelCollection<GuildMemberRowViewModel>(this,"ListMember");
    }
    public virtual void ExecuteClose() {
        Close.OnNext(new CloseCommand());
    }
    public virtual void ExecuteLoadList() {
        LoadList.OnNext(new LoadListCommand());
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("Close", Close) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("LoadList", LoadList) { ParameterType = typeof(void) });
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // The first flag is set for the view-model reference and the collection; only the
        // collection also sets the second flag.
        list.Add(new ViewModelPropertyInfo(_GuildScreenProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ListMember, true, true, false, false));
    }
}
