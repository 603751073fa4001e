/*
 * Holds the observable state of a two-sided battle display: an info sub-model for the user and one
 * for the opponent, a float HP for each side, a turn counter, and two signals. Bind must run
 * first, because it creates every backing property and signal. Until then the plain accessors such
 * as UserHP dereference null fields. FillCommands and FillProperties then report the two signals
 * and five properties, by name, to the view model framework. The Execute methods wrap their
 * arguments in fresh command objects and push them through the matching signal.
 */
using uFrame.MVVM.ViewModels;
using UniRx;


public class ArenaBattleHeaderViewModelBase : ViewModel
{
    
    /// <summary>
    /// Each backing field is null until Bind assigns it. Setting a Property accessor swaps the
    /// object itself, so code subscribed to the previous instance keeps watching that instance.
    /// </summary>
    private P<UserInfoCommonItemViewModel> _OpponentInfoProperty;
    
    private P<int> _NumOfTurnProperty;
    
    private P<UserInfoCommonItemViewModel> _UserInfoProperty;
    
    private P<float> _OpponentHPProperty;
    
    private P<float> _UserHPProperty;
    
    private Signal<OnInitArenaHeaderModelCommand> _OnInitArenaHeaderModel;
    
    private Signal<OnArenaRemainTimeCommand> _OnArenaRemainTime;
    
    public ArenaBattleHeaderViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<UserInfoCommonItemViewModel> OpponentInfoProperty
    {
        get
        {
            return this._OpponentInfoProperty;
        }
        set
        {
            this._OpponentInfoProperty = value;
        }
    }
    
    public virtual P<int> NumOfTurnProperty
    {
        get
        {
            return this._NumOfTurnProperty;
        }
        set
        {
            this._NumOfTurnProperty = value;
        }
    }
    
    public virtual P<UserInfoCommonItemViewModel> UserInfoProperty
    {
        get
        {
            return this._UserInfoProperty;
        }
        set
        {
            this._UserInfoProperty = value;
        }
    }
    
    public virtual P<float> OpponentHPProperty
    {
        get
        {
            return this._OpponentHPProperty;
        }
        set
        {
            this._OpponentHPProperty = value;
        }
    }
    
    public virtual P<float> UserHPProperty
    {
        get
        {
            return this._UserHPProperty;
        }
        set
        {
            this._UserHPProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes go through OpponentInfoProperty.Value, so the value lives only in the
    /// observable property and this accessor holds no state of its own.
    /// </summary>
    public virtual UserInfoCommonItemViewModel OpponentInfo
    {
        get
        {
            return this.OpponentInfoProperty.Value;
        }
        set
        {
            this.OpponentInfoProperty.Value = value;
        }
    }
    /// <summary>
    /// 몇번째 턴인지 표시
    /// </summary>
    public virtual int NumOfTurn
    {
        get
        {
            return this.NumOfTurnProperty.Value;
        }
        set
        {
            this.NumOfTurnProperty.Value = value;
        }
    }
    
    public virtual UserInfoCommonItemViewModel UserInfo
    {
        get
        {
            return this.UserInfoProperty.Value;
        }
        set
        {
            this.UserInfoProperty.Value = value;
        }
    }
    
    /// <summary>
    /// No clamping is done here, and any float, including a negative one, is stored as given;
    /// UserHP behaves the same way.
    /// </summary>
    public virtual float OpponentHP
    {
        get
        {
            return this.OpponentHPProperty.Value;
        }
        set
        {
            this.OpponentHPProperty.Value = value;
        }
    }
    
    public virtual float UserHP
    {
        get
        {
            return this.UserHPProperty.Value;
        }
        set
        {
            this.UserHPProperty.Value = value;
        }
    }
    
    public virtual Signal<OnInitArenaHeaderModelCommand> OnInitArenaHeaderModel
    {
        get
        {
            return this._OnInitArenaHeaderModel;
        }
        set
        {
            this._OnInitArenaHeaderModel = value;
        }
    }
    /// <summary>
    /// argument: remainTime to format. 
    /// </summary>
    public virtual Signal<OnArenaRemainTimeCommand> OnArenaRemainTime
    {
        get
        {
            return this._OnArenaRemainTime;
        }
        set
        {
            this._OnArenaRemainTime = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // All seven objects must exist before FillCommands, FillProperties or any plain accessor
        // runs, since those read the fields directly. The name strings passed to each P equal the
        // plain accessor names.
        this.OnInitArenaHeaderModel = new Signal<OnInitArenaHeaderModelCommand>(this);
        this.OnArenaRemainTime = new Signal<OnArenaRemainTimeCommand>(this);
        this._OpponentInfoProperty = new P<UserInfoCommonItemViewModel>(this, "OpponentInfo");
        this._NumOfTurnProperty = new P<int>(this, "NumOfTurn");
        this._UserInfoProperty = new P<UserInfoCommonItemViewModel>(this, "UserInfo");
        this._OpponentHPProperty = new P<float>(this, "OpponentHP");
        this._UserHPProperty = new P<float>(this, "UserHP");
    }
    
    public virtual void ExecuteOnInitArenaHeaderModel()
    {
        // A new command object is built on every call and carries no payload, which matches the
        // typeof(void) parameter type registered in FillCommands.
        this.OnInitArenaHeaderModel.OnNext(new OnInitArenaHeaderModelCommand());
    }
    
    public virtual void ExecuteOnArenaRemainTime(string argument)
    {
        // The string is copied into the command's Argument unchanged, and null or empty values are
        // passed on without checks.
        this.OnArenaRemainTime.OnNext(new OnArenaRemainTimeCommand() { Argument = argument });
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // Each entry pairs a name with the signal instance that Bind created, so calling this
        // before Bind would register null signals.
        list.Add(new ViewModelCommandInfo("OnInitArenaHeaderModel", this.OnInitArenaHeaderModel) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnArenaRemainTime", this.OnArenaRemainTime) {
                    ParameterType = typeof(string)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Of the four flags only the first is ever set, and only for the two properties whose
        // value type is UserInfoCommonItemViewModel; the int and float properties pass all false.
        list.Add(new ViewModelPropertyInfo(this._OpponentInfoProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._NumOfTurnProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._UserInfoProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._OpponentHPProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._UserHPProperty, false, false, false, false));
    }
}
