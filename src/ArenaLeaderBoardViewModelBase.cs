/*
 * Holds the state of a paged, tabbed ranking list: an empty-list flag, a current page number, a
 * flag for showing page navigation, the selected tab, and a collection of ranking entry view
 * models. Bind creates all six signals and the five observable members, and the accessors and Fill
 * methods read the fields directly, so they need Bind to have run. Four signals are fired by
 * Execute helpers that wrap a plain argument in a new command. InitCommonModel and
 * OnChangePageIndex instead take a caller-built command object through Execute overloads.
 */
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using UniRx;

public class ArenaLeaderBoardViewModelBase : ViewModel
{
    
    /// <summary>
    /// Backing fields are null until Bind runs. The public setters below replace the object
    /// outright, not its value.
    /// </summary>
    private P<bool> _IsEmptyRankProperty;
    
    private P<int> _CurrentPageProperty;
    
    private P<bool> _IsShowPageNavigateProperty;
    
    private P<ArenaTabType> _CurrentTabProperty;
    
    /// <summary>
    /// Ranks is the only collection member. Unlike the P members, it has no plain-value wrapper and
    /// is used directly through its property.
    /// </summary>
    private ModelCollection<UserInfoCommonItemViewModel> _Ranks;
    
    private Signal<InitCommonModelCommand> _InitCommonModel;
    
    private Signal<ArenaTabChangeCommand> _ArenaTabChange;
    
    private Signal<RefreshArenaPoolListCommand> _RefreshArenaPoolList;
    
    private Signal<OnChangePageIndexCommand> _OnChangePageIndex;
    
    private Signal<ChangePageIndexCommand> _ChangePageIndex;
    
    private Signal<SortArenaPoolListCommand> _SortArenaPoolList;
    
    public ArenaLeaderBoardViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<bool> IsEmptyRankProperty
    {
        get
        {
            return this._IsEmptyRankProperty;
        }
        set
        {
            this._IsEmptyRankProperty = value;
        }
    }
    
    public virtual P<int> CurrentPageProperty
    {
        get
        {
            return this._CurrentPageProperty;
        }
        set
        {
            this._CurrentPageProperty = value;
        }
    }
    
    public virtual P<bool> IsShowPageNavigateProperty
    {
        get
        {
            return this._IsShowPageNavigateProperty;
        }
        set
        {
            this._IsShowPageNavigateProperty = value;
        }
    }
    
    public virtual P<ArenaTabType> CurrentTabProperty
    {
        get
        {
            return this._CurrentTabProperty;
        }
        set
        {
            this._CurrentTabProperty = value;
        }
    }
    
    public virtual bool IsEmptyRank
    {
        get
        {
            return this.IsEmptyRankProperty.Value;
        }
        set
        {
            this.IsEmptyRankProperty.Value = value;
        }
    }
    
    /// <summary>
    /// CurrentPage stores any int, and no bound against the number of ranks is checked here.
    /// </summary>
    public virtual int CurrentPage
    {
        get
        {
            return this.CurrentPageProperty.Value;
        }
        set
        {
            this.CurrentPageProperty.Value = value;
        }
    }
    
    public virtual bool IsShowPageNavigate
    {
        get
        {
            return this.IsShowPageNavigateProperty.Value;
        }
        set
        {
            this.IsShowPageNavigateProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This enum-typed wrapper belongs to the only property registered with the third
    /// FillProperties flag set.
    /// </summary>
    public virtual ArenaTabType CurrentTab
    {
        get
        {
            return this.CurrentTabProperty.Value;
        }
        set
        {
            this.CurrentTabProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<UserInfoCommonItemViewModel> Ranks
    {
        get
        {
            return this._Ranks;
        }
        set
        {
            this._Ranks = value;
        }
    }
    
    public virtual Signal<InitCommonModelCommand> InitCommonModel
    {
        get
        {
            return this._InitCommonModel;
        }
        set
        {
            this._InitCommonModel = value;
        }
    }
    
    public virtual Signal<ArenaTabChangeCommand> ArenaTabChange
    {
        get
        {
            return this._ArenaTabChange;
        }
        set
        {
            this._ArenaTabChange = value;
        }
    }
    
    public virtual Signal<RefreshArenaPoolListCommand> RefreshArenaPoolList
    {
        get
        {
            return this._RefreshArenaPoolList;
        }
        set
        {
            this._RefreshArenaPoolList = value;
        }
    }
    /// <summary>
    /// argument: current page index
    /// </summary>
    public virtual Signal<OnChangePageIndexCommand> OnChangePageIndex
    {
        get
        {
            return this._OnChangePageIndex;
        }
        set
        {
            this._OnChangePageIndex = value;
        }
    }
    /// <summary>
    /// argument : page index
    /// </summary>
    public virtual Signal<ChangePageIndexCommand> ChangePageIndex
    {
        get
        {
            return this._ChangePageIndex;
        }
        set
        {
            this._ChangePageIndex = value;
        }
    }
    
    public virtual Signal<SortArenaPoolListCommand> SortArenaPoolList
    {
        get
        {
            return this._SortArenaPoolList;
        }
        set
        {
            this._SortArenaPoolList = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // Creates all eleven members, and each name string equals the matching plain accessor
        // name.
        this.InitCommonModel = new Signal<InitCommonModelCommand>(this);
        this.ArenaTabChange = new Signal<ArenaTabChangeCommand>(this);
        this.RefreshArenaPoolList = new Signal<RefreshArenaPoolListCommand>(this);
        this.OnChangePageIndex = new Signal<OnChangePageIndexCommand>(this);
        this.ChangePageIndex = new Signal<ChangePageIndexCommand>(this);
        this.SortArenaPoolList = new Signal<SortArenaPoolListCommand>(this);
        this._IsEmptyRankProperty = new P<bool>(this, "IsEmptyRank");
        this._CurrentPageProperty = new P<int>(this, "CurrentPage");
        this._IsShowPageNavigateProperty = new P<bool>(this, "IsShowPageNavigate");
        this._CurrentTabProperty = new P<ArenaTabType>(this, "CurrentTab");
        // Ranks starts as a new, empty collection each time Bind runs, so a second Bind call
        // replaces the old collection object.
        this._Ranks = new ModelCollection<UserInfoCommonItemViewModel>(this, "Ranks");
    }
    
    public virtual void ExecuteArenaTabChange(ArenaTabType argument)
    {
        // Wraps the tab value in a new command, with no check that it differs from CurrentTab.
        this.ArenaTabChange.OnNext(new ArenaTabChangeCommand() { Argument = argument });
    }
    
    public virtual void ExecuteRefreshArenaPoolList()
    {
        this.RefreshArenaPoolList.OnNext(new RefreshArenaPoolListCommand());
    }
    
    public virtual void ExecuteChangePageIndex(int argument)
    {
        // Any int is forwarded, including a negative or past-the-end page index; range handling,
        // if any, is left to subscribers.
        this.ChangePageIndex.OnNext(new ChangePageIndexCommand() { Argument = argument });
    }
    
    public virtual void ExecuteSortArenaPoolList()
    {
        this.SortArenaPoolList.OnNext(new SortArenaPoolListCommand());
    }

    /// <summary>
    /// Unlike the helpers above, these overloads forward a command object the caller already built,
    /// so that same instance reaches the subscribers. A null argument is passed on as is.
    /// </summary>
    public virtual void Execute(InitCommonModelCommand argument)
    {
        this.InitCommonModel.OnNext(argument);
    }
    
    public virtual void Execute(OnChangePageIndexCommand argument)
    {
        this.OnChangePageIndex.OnNext(argument);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // InitCommonModel and OnChangePageIndex register their command type as ParameterType,
        // which matches the Execute overloads. The other four register the plain argument type or
        // typeof(void).
        list.Add(new ViewModelCommandInfo("InitCommonModel", this.InitCommonModel) {
                    ParameterType = typeof(InitCommonModelCommand)});
        list.Add(new ViewModelCommandInfo("ArenaTabChange", this.ArenaTabChange) {
                    ParameterType = typeof(ArenaTabType)});
        list.Add(new ViewModelCommandInfo("RefreshArenaPoolList", this.RefreshArenaPoolList) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnChangePageIndex", this.OnChangePageIndex) {
                    ParameterType = typeof(OnChangePageIndexCommand)});
        list.Add(new ViewModelCommandInfo("ChangePageIndex", this.ChangePageIndex) {
                    ParameterType = typeof(int)});
        list.Add(new ViewModelCommandInfo("SortArenaPoolList", this.SortArenaPoolList) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Only Ranks sets the first two flags and only CurrentTab sets the third, while the fourth
        // is clear for all five.
        list.Add(new ViewModelPropertyInfo(this._IsEmptyRankProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentPageProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._IsShowPageNavigateProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentTabProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(this._Ranks, true, true, false, false));
    }
}
