/*
 * Holds a guild info popup's reactive state: a member count, a GuildInfo value, a
 * GuildScreenViewModel reference and a ListMember collection of member row view models, with
 * Close, LoadListMember and Join signals. Bind creates all of these and must run before the value
 * accessors or Execute methods, which dereference them. MemberCount and ListMember are separate
 * members, and nothing here ties one to the other.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class GuildInfoPopupViewModelBase : ViewModel {
    
    /// <summary>
    /// Backing fields stay null until Bind; FillProperties reads these fields directly, not the
    /// virtual getters.
    /// </summary>
    P<int> _MemberCountProperty;
    P<GuildInfo> _GuildInfoProperty;
    P<GuildScreenViewModel> _GuildScreenProperty;
    ModelCollection<GuildMemberRowViewModel> _ListMember;
    Signal<CloseCommand> _Close;
    Signal<LoadListMemberCommand> _LoadListMember;
    Signal<JoinCommand> _Join;
    public GuildInfoPopupViewModelBase(string id) : base(id) {
    }
    public virtual P<int> MemberCountProperty
    {
        get { return _MemberCountProperty; }
        set { _MemberCountProperty = value; }
    }
    public virtual P<GuildInfo> GuildInfoProperty
    {
        get { return _GuildInfoProperty; }
        set { _GuildInfoProperty = value; }
    }
    public virtual P<GuildScreenViewModel> GuildScreenProperty
    {
        get { return _GuildScreenProperty; }
        set { _GuildScreenProperty = value; }
    }
    /// <summary>
    /// Independent of ListMember's size; it changes only when set.
    /// </summary>
    public virtual int MemberCount
    {
        get { return MemberCountProperty.Value; }
        set { MemberCountProperty.Value = value; }
    }
    public virtual GuildInfo GuildInfo
    {
        get { return GuildInfoProperty.Value; }
        set { GuildInfoProperty.Value = value; }
    }
    public virtual GuildScreenViewModel GuildScreen
    {
        get { return GuildScreenProperty.Value; }
        set { GuildScreenProperty.Value = value; }
    }
    /// <summary>
    /// Bind replaces this with a new collection on each call, so earlier subscribers keep the old
    /// instance.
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
    public virtual Signal<LoadListMemberCommand> LoadListMember
    {
        get { return _LoadListMember; }
        set { _LoadListMember = value; }
    }
    public virtual Signal<JoinCommand> Join
    {
        get { return _Join; }
        set { _Join = value; }
    }
    public override void Bind() {
        base.Bind();
        // Signals are assigned through virtual setters and properties through fields, so
        // overridden property setters are skipped here.
        Close = new Signal<CloseCommand>(this);
        LoadListMember = new Signal<LoadListMemberCommand>(this);
        Join = new Signal<JoinCommand>(this);
        _MemberCountProperty = new P<int>(this,"MemberCount");
        _GuildInfoProperty = new P<GuildInfo>(this,"GuildInfo");
        _GuildScreenProperty = new P<GuildScreenViewModel>(this,"GuildScreen");
        _ListMember = new ModelCollection<GuildMemberRowViewModel>(this,"ListMember");
    }
    public virtual void ExecuteClose() {
        Close.OnNext(new CloseCommand());
    }
    public virtual void ExecuteLoadListMember() {
        LoadListMember.OnNext(new LoadListMemberCommand());
    }
    /// <summary>
    /// Sends a new JoinCommand, which carries no data of its own.
    /// </summary>
    public virtual void ExecuteJoin() {
        Join.OnNext(new JoinCommand());
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // Three commands, each flagged with typeof(void) as argument-free.
        list.Add(new ViewModelCommandInfo("Close", Close) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("LoadListMember", LoadListMember) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("Join", Join) { ParameterType = typeof(void) });
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Count and GuildInfo are plain entries with all flags false; the screen reference and
        // collection set the first flag.
        list.Add(new ViewModelPropertyInfo(_MemberCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_GuildInfoProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_GuildScreenProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ListMember, true, true, false, false));
    }
}
