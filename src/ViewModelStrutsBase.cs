using UniRx;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using UnityEngine;

/// <summary>
/// Base class for ProfileScreenViewModel
/// </summary>
public class ProfileScreenViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{
    
    /// <summary>
    /// Null until Bind runs; reading ListHero before binding returns null.
    /// </summary>
    private uFrame.MVVM.ViewModels.ModelCollection<FriendHeroViewModel> _ListHero;
    
    private uFrame.MVVM.ViewModels.Signal<LoadListHeroCommand> _LoadListHero;
    
    /// <summary>
    /// Fields stay null after construction; Bind must run before any property or Execute method is
    /// used.
    /// </summary>
    public ProfileScreenViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Description for ViewModelProperty
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.ModelCollection<FriendHeroViewModel> ListHero
    {
        get
        {
            return _ListHero;
        }
        set
        {
            _ListHero = value;
        }
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<LoadListHeroCommand> LoadListHero
    {
        get
        {
            return _LoadListHero;
        }
        set
        {
            _LoadListHero = value;
        }
    }

    /// <summary>
    /// This will setup the default values of the properties and commands
    /// </summary>
    public override void Bind() {
        base.Bind();
        // Signals are created before the collection, but both exist once Bind returns, so order
        // within Bind does not matter to callers.
        this.LoadListHero = new uFrame.MVVM.ViewModels.Signal<LoadListHeroCommand>(this);
        // Assigned to the field directly, bypassing the virtual setter, so an override of ListHero
        // does not see this initial value.
        _ListHero = new uFrame.MVVM.ViewModels.ModelCollection<FriendHeroViewModel>(this, "ListHero");
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual void ExecuteLoadListHero() {
        // Each call publishes a fresh command instance; nothing here loads heroes, a subscriber to
        // the signal must do the work.
        LoadListHero.OnNext(new LoadListHeroCommand());
    }
    
    /// <summary>
    /// This method exposes the ViewModel's properties to the dynamic uFrame Binding system and the uFrame Designer
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // The name string must match the signal's member name, since the dynamic binding system
        // looks commands up by it.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadListHero", this.LoadListHero) {ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// This method exposes the ViewModel's properties to the dynamic uFrame Binding system and the uFrame Designer
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // The two true flags mark this entry as a collection, unlike the scalar P<T> entries
        // elsewhere, which pass false.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ListHero, true, true, false, false));
    }
}
/// <summary>
/// Base class for SearchFriendRowViewModel
/// </summary>
public class SearchFriendRowViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{
    
    /// <summary>
    /// Every P&lt;T&gt; field below is null until Bind; the plain-value accessors such as Level
    /// dereference them and throw before then.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<int> _LevelProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _ShowAddProperty;
    
    private uFrame.MVVM.ViewModels.P<long> _LastLoginProperty;
    
    private uFrame.MVVM.ViewModels.P<long> _UserIdProperty;
    
    private uFrame.MVVM.ViewModels.P<long> _AvatarIdProperty;
    
    private uFrame.MVVM.ViewModels.P<string> _NameProperty;
    
    private uFrame.MVVM.ViewModels.Signal<AddFriendCommand> _AddFriend;
    
    private uFrame.MVVM.ViewModels.Signal<HomeCommand> _Home;
    
    public SearchFriendRowViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Description for ViewModelProperty
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<int> LevelProperty
    {
        get
        {
            return _LevelProperty;
        }
        set
        {
            _LevelProperty = value;
        }
    }
    /// <summary>
    /// Description for ViewModelProperty
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<bool> ShowAddProperty
    {
        get
        {
            return _ShowAddProperty;
        }
        set
        {
            _ShowAddProperty = value;
        }
    }
    /// <summary>
    /// Description for ViewModelProperty
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<long> LastLoginProperty
    {
        get
        {
            return _LastLoginProperty;
        }
        set
        {
            _LastLoginProperty = value;
        }
    }
    /// <summary>
    /// Description for ViewModelProperty
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<long> UserIdProperty
    {
        get
        {
            return _UserIdProperty;
        }
        set
        {
            _UserIdProperty = value;
        }
    }
    /// <summary>
    /// Description for ViewModelProperty
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<long> AvatarIdProperty
    {
        get
        {
            return _AvatarIdProperty;
        }
        set
        {
            _AvatarIdProperty = value;
        }
    }
    /// <summary>
    /// Description for ViewModelProperty
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<string> NameProperty
    {
        get
        {
            return _NameProperty;
        }
        set
        {
            _NameProperty = value;
        }
    }
    
    /// <summary>
    /// Convenience wrapper over LevelProperty; setting it pushes the value through the reactive
    /// property so bound views update.
    /// </summary>
    public virtual int Level
    {
        get
        {
            return this.LevelProperty.Value;
        }
        set
        {
            LevelProperty.Value = value;
        }
    }
    
    public virtual bool ShowAdd
    {
        get
        {
            return this.ShowAddProperty.Value;
        }
        set
        {
            ShowAddProperty.Value = value;
        }
    }
    
    public virtual long LastLogin
    {
        get
        {
            return this.LastLoginProperty.Value;
        }
        set
        {
            LastLoginProperty.Value = value;
        }
    }
    
    /// <summary>
    /// UserId, LastLogin and AvatarId are 64-bit values; keep them long when copying from server
    /// data to avoid truncation.
    /// </summary>
    public virtual long UserId
    {
        get
        {
            return this.UserIdProperty.Value;
        }
        set
        {
            UserIdProperty.Value = value;
        }
    }
    
    public virtual long AvatarId
    {
        get
        {
            return this.AvatarIdProperty.Value;
        }
        set
        {
            AvatarIdProperty.Value = value;
        }
    }
    
    public virtual string Name
    {
        get
        {
            return this.NameProperty.Value;
        }
        set
        {
            NameProperty.Value = value;
        }
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<AddFriendCommand> AddFriend
    {
        get
        {
            return _AddFriend;
        }
        set
        {
            _AddFriend = value;
        }
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<HomeCommand> Home
    {
        get
        {
            return _Home;
        }
        set
        {
            _Home = value;
        }
    }

    /// <summary>
    /// This will setup the default values of the properties and commands
    /// </summary>
    public override void Bind() {
        // base.Bind runs first so the base view model is set up before this class creates its own
        // signals and properties.
        base.Bind();
        this.AddFriend = new uFrame.MVVM.ViewModels.Signal<AddFriendCommand>(this);
        this.Home = new uFrame.MVVM.ViewModels.Signal<HomeCommand>(this);
        // The string given to each P<T> is the binding name and must match the C# property name
        // without the Property suffix.
        _LevelProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Level");
        _ShowAddProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "ShowAdd");
        _LastLoginProperty = new uFrame.MVVM.ViewModels.P<long>(this, "LastLogin");
        _UserIdProperty = new uFrame.MVVM.ViewModels.P<long>(this, "UserId");
        _AvatarIdProperty = new uFrame.MVVM.ViewModels.P<long>(this, "AvatarId");
        _NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual void ExecuteAddFriend() {
        // AddFriend and Home only emit a command; the row's user identity travels through this
        // view model, not the command object.
        AddFriend.OnNext(new AddFriendCommand());
    }
    
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual void ExecuteHome() {
        Home.OnNext(new HomeCommand());
    }
    
    /// <summary>
    /// This method exposes the ViewModel's properties to the dynamic uFrame Binding system and the uFrame Designer
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("AddFriend", this.AddFriend) {ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Home", this.Home) {ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// This method exposes the ViewModel's properties to the dynamic uFrame Binding system and the uFrame Designer
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // All four flags are false for plain scalar properties; only the collection entries in
        // other classes set the first two.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._LevelProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ShowAddProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._LastLoginProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._UserIdProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AvatarIdProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
    }
}
/// <summary>
/// Base class for SearchViewModel
/// </summary>
public class SearchViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{
    
    /// <summary>
    /// Nickname holds the search text; ShowEmpty is a flag for the empty-result state, set by
    /// whoever handles Search.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<string> _NicknameProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _ShowEmptyProperty;
    
    /// <summary>
    /// Holds one row view model per result; reset and sort commands act on this collection through
    /// their handlers.
    /// </summary>
    private uFrame.MVVM.ViewModels.ModelCollection<SearchFriendRowViewModel> _ResultList;
    
    private uFrame.MVVM.ViewModels.Signal<ResetResultCommand> _ResetResult;
    
    private uFrame.MVVM.ViewModels.Signal<SortResultCommand> _SortResult;
    
    private uFrame.MVVM.ViewModels.Signal<OnShowCommand> _OnShow;
    
    private uFrame.MVVM.ViewModels.Signal<SearchCommand> _Search;
    
    public SearchViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Description for ViewModelProperty
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<string> NicknameProperty
    {
        get
        {
            return _NicknameProperty;
        }
        set
        {
            _NicknameProperty = value;
        }
    }
    /// <summary>
    /// Description for ViewModelProperty
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<bool> ShowEmptyProperty
    {
        get
        {
            return _ShowEmptyProperty;
        }
        set
        {
            _ShowEmptyProperty = value;
        }
    }
    /// <summary>
    /// Description for ViewModelProperty
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.ModelCollection<SearchFriendRowViewModel> ResultList
    {
        get
        {
            return _ResultList;
        }
        set
        {
            _ResultList = value;
        }
    }
    
    public virtual string Nickname
    {
        get
        {
            return this.NicknameProperty.Value;
        }
        set
        {
            NicknameProperty.Value = value;
        }
    }
    
    public virtual bool ShowEmpty
    {
        get
        {
            return this.ShowEmptyProperty.Value;
        }
        set
        {
            ShowEmptyProperty.Value = value;
        }
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<ResetResultCommand> ResetResult
    {
        get
        {
            return _ResetResult;
        }
        set
        {
            _ResetResult = value;
        }
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<SortResultCommand> SortResult
    {
        get
        {
            return _SortResult;
        }
        set
        {
            _SortResult = value;
        }
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<OnShowCommand> OnShow
    {
        get
        {
            return _OnShow;
        }
        set
        {
            _OnShow = value;
        }
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<SearchCommand> Search
    {
        get
        {
            return _Search;
        }
        set
        {
            _Search = value;
        }
    }

    /// <summary>
    /// This will setup the default values of the properties and commands
    /// </summary>
    public override void Bind() {
        // Four signals and three members are created here; any command fired before Bind would hit
        // a null signal.
        base.Bind();
        this.ResetResult = new uFrame.MVVM.ViewModels.Signal<ResetResultCommand>(this);
        this.SortResult = new uFrame.MVVM.ViewModels.Signal<SortResultCommand>(this);
        this.OnShow = new uFrame.MVVM.ViewModels.Signal<OnShowCommand>(this);
        this.Search = new uFrame.MVVM.ViewModels.Signal<SearchCommand>(this);
        _NicknameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Nickname");
        _ShowEmptyProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "ShowEmpty");
        // Created through the field, so an override of ResultList does not observe its initial
        // assignment.
        _ResultList = new uFrame.MVVM.ViewModels.ModelCollection<SearchFriendRowViewModel>(this, "ResultList");
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual void ExecuteResetResult() {
        // Reset, sort, show and search only publish empty command objects; the data they act on is
        // read from this view model.
        ResetResult.OnNext(new ResetResultCommand());
    }
    
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual void ExecuteSortResult() {
        SortResult.OnNext(new SortResultCommand());
    }
    
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual void ExecuteOnShow() {
        OnShow.OnNext(new OnShowCommand());
    }
    
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual void ExecuteSearch() {
        Search.OnNext(new SearchCommand());
    }
    
    /// <summary>
    /// This method exposes the ViewModel's properties to the dynamic uFrame Binding system and the uFrame Designer
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // Order of entries decides the order commands appear to the binding system and designer,
        // not execution order.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ResetResult", this.ResetResult) {ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("SortResult", this.SortResult) {ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnShow", this.OnShow) {ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Search", this.Search) {ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// This method exposes the ViewModel's properties to the dynamic uFrame Binding system and the uFrame Designer
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._NicknameProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ShowEmptyProperty, false, false, false, false));
        // Nickname and ShowEmpty are scalars; ResultList is marked as a collection with the two
        // true flags.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ResultList, true, true, false, false));
    }
}
/// <summary>
/// Base class for SendListHonorPopupViewModel
/// </summary>
public class SendListHonorPopupViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{
    
    /// <summary>
    /// Holds the player chosen to receive honors; it may be null until a caller assigns one.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<UserInfo> _CurrentUserProperty;
    
    /// <summary>
    /// Showing toggles the popup's visibility through bindings rather than through a command.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<bool> _ShowingProperty;
    
    private uFrame.MVVM.ViewModels.Signal<CancelCommand> _Cancel;
    
    private uFrame.MVVM.ViewModels.Signal<SendCommand> _Send;
    
    public SendListHonorPopupViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Description for ViewModelProperty
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<UserInfo> CurrentUserProperty
    {
        get
        {
            return _CurrentUserProperty;
        }
        set
        {
            _CurrentUserProperty = value;
        }
    }
    /// <summary>
    /// Description for ViewModelProperty
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<bool> ShowingProperty
    {
        get
        {
            return _ShowingProperty;
        }
        set
        {
            _ShowingProperty = value;
        }
    }
    
    /// <summary>
    /// Reading CurrentUser before Bind throws, because CurrentUserProperty is still null.
    /// </summary>
    public virtual UserInfo CurrentUser
    {
        get
        {
            return this.CurrentUserProperty.Value;
        }
        set
        {
            CurrentUserProperty.Value = value;
        }
    }
    
    public virtual bool Showing
    {
        get
        {
            return this.ShowingProperty.Value;
        }
        set
        {
            ShowingProperty.Value = value;
        }
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<CancelCommand> Cancel
    {
        get
        {
            return _Cancel;
        }
        set
        {
            _Cancel = value;
        }
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<SendCommand> Send
    {
        get
        {
            return _Send;
        }
        set
        {
            _Send = value;
        }
    }

    /// <summary>
    /// This will setup the default values of the properties and commands
    /// </summary>
    public override void Bind() {
        base.Bind();
        // Cancel and Send are created before the properties, but none of them is usable until Bind
        // has finished.
        this.Cancel = new uFrame.MVVM.ViewModels.Signal<CancelCommand>(this);
        this.Send = new uFrame.MVVM.ViewModels.Signal<SendCommand>(this);
        _CurrentUserProperty = new uFrame.MVVM.ViewModels.P<UserInfo>(this, "CurrentUser");
        _ShowingProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "Showing");
    }
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual void ExecuteCancel() {
        Cancel.OnNext(new CancelCommand());
    }
    
    /// <summary>
    /// Description for ViewModelCommand
    /// </summary>
    public virtual void ExecuteSend() {
        // Send carries no payload; its handler reads CurrentUser from this view model to know the
        // recipient.
        Send.OnNext(new SendCommand());
    }
    
    /// <summary>
    /// This method exposes the ViewModel's properties to the dynamic uFrame Binding system and the uFrame Designer
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Cancel", this.Cancel) {ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Send", this.Send) {ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// This method exposes the ViewModel's properties to the dynamic uFrame Binding system and the uFrame Designer
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // UserInfo is stored as a single bindable value; changing fields inside the same instance
        // raises no update, only reassigning it does.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._CurrentUserProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ShowingProperty, false, false, false, false));
    }
}
