/*
 * Holds the observable details shown for one mission before it starts, plus three commands for
 * starting the mission, going back and loading. Bind creates six P<T> property objects, an Enemies
 * collection and three signals. The typed accessors read and write the P values, and the Execute
 * methods push fresh commands that carry no parameters. FillCommands and FillProperties register
 * everything by name. The derived class adds a callback, a mission id and a status that live
 * outside this observable state.
 */
using uFrame.MVVM.ViewModels;
using System;
using System.Collections.Generic;

public class MissionShowUpViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{
    
    /// <summary>
    /// Null until Bind runs, as are all the property, collection and signal fields here. The plain
    /// accessors below dereference these fields, so they throw a NullReferenceException if used
    /// before Bind.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<string> _NameProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _StaminaProperty;
    
    private uFrame.MVVM.ViewModels.P<string> _FirstClearRewardNameProperty;
    
    private uFrame.MVVM.ViewModels.P<DifficultyType> _DifficultyProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _ExpProperty;
    
    private uFrame.MVVM.ViewModels.P<string> _DescriptionProperty;
    
    /// <summary>
    /// Collection of enemy icon view models. Bind creates it, and FillProperties registers it with
    /// the same flags as the map's Missions collection.
    /// </summary>
    private uFrame.MVVM.ViewModels.ModelCollection<EnemyIconViewModel> _Enemies;
    
    private uFrame.MVVM.ViewModels.Signal<StartMissionCommand> _StartMission;
    
    private uFrame.MVVM.ViewModels.Signal<BackToMapCommand> _BackToMap;
    
    private uFrame.MVVM.ViewModels.Signal<LoadMissionShowUpCommand> _LoadMissionShowUp;
    
    public MissionShowUpViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> NameProperty
    {
        get
        {
            return this._NameProperty;
        }
        set
        {
            this._NameProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> StaminaProperty
    {
        get
        {
            return this._StaminaProperty;
        }
        set
        {
            this._StaminaProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> FirstClearRewardNameProperty
    {
        get
        {
            return this._FirstClearRewardNameProperty;
        }
        set
        {
            this._FirstClearRewardNameProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<DifficultyType> DifficultyProperty
    {
        get
        {
            return this._DifficultyProperty;
        }
        set
        {
            this._DifficultyProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> ExpProperty
    {
        get
        {
            return this._ExpProperty;
        }
        set
        {
            this._ExpProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> DescriptionProperty
    {
        get
        {
            return this._DescriptionProperty;
        }
        set
        {
            this._DescriptionProperty = value;
        }
    }
    
    /// <summary>
    /// Typed shortcut over NameProperty.Value, and every accessor in this class follows the same
    /// pattern. A write goes through the P object exactly as a direct write to its Value would.
    /// </summary>
    public virtual string Name
    {
        get
        {
            return this.NameProperty.Value;
        }
        set
        {
            this.NameProperty.Value = value;
        }
    }
    
    public virtual int Stamina
    {
        get
        {
            return this.StaminaProperty.Value;
        }
        set
        {
            this.StaminaProperty.Value = value;
        }
    }
    
    public virtual string FirstClearRewardName
    {
        get
        {
            return this.FirstClearRewardNameProperty.Value;
        }
        set
        {
            this.FirstClearRewardNameProperty.Value = value;
        }
    }
    
    public virtual DifficultyType Difficulty
    {
        get
        {
            return this.DifficultyProperty.Value;
        }
        set
        {
            this.DifficultyProperty.Value = value;
        }
    }
    
    public virtual int Exp
    {
        get
        {
            return this.ExpProperty.Value;
        }
        set
        {
            this.ExpProperty.Value = value;
        }
    }
    
    public virtual string Description
    {
        get
        {
            return this.DescriptionProperty.Value;
        }
        set
        {
            this.DescriptionProperty.Value = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.ModelCollection<EnemyIconViewModel> Enemies
    {
        get
        {
            return this._Enemies;
        }
        set
        {
            this._Enemies = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<StartMissionCommand> StartMission
    {
        get
        {
            return this._StartMission;
        }
        set
        {
            this._StartMission = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<BackToMapCommand> BackToMap
    {
        get
        {
            return this._BackToMap;
        }
        set
        {
            this._BackToMap = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<LoadMissionShowUpCommand> LoadMissionShowUp
    {
        get
        {
            return this._LoadMissionShowUp;
        }
        set
        {
            this._LoadMissionShowUp = value;
        }
    }
    
    /// <summary>
    /// Creates the signals first, then the properties and the collection. Each gets this view model
    /// as its owner and a name that matches its accessor, for example "FirstClearRewardName".
    /// Running Bind again replaces all of them, so anything subscribed earlier stays attached to
    /// the old objects.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this.StartMission = new uFrame.MVVM.ViewModels.Signal<StartMissionCommand>(this);
        this.BackToMap = new uFrame.MVVM.ViewModels.Signal<BackToMapCommand>(this);
        this.LoadMissionShowUp = new uFrame.MVVM.ViewModels.Signal<LoadMissionShowUpCommand>(this);
        this._NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
        this._StaminaProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Stamina");
        this._FirstClearRewardNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "FirstClearRewardName");
        this._DifficultyProperty = new uFrame.MVVM.ViewModels.P<DifficultyType>(this, "Difficulty");
        this._ExpProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Exp");
        this._DescriptionProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Description");
        this._Enemies = new uFrame.MVVM.ViewModels.ModelCollection<EnemyIconViewModel>(this, "Enemies");
    }
    
    /// <summary>
    /// Each Execute call creates a new command with no data and pushes it through its signal, which
    /// Bind must already have created.
    /// </summary>
    public virtual void ExecuteStartMission()
    {
        StartMission.OnNext(new StartMissionCommand());
    }
    
    public virtual void ExecuteBackToMap()
    {
        BackToMap.OnNext(new BackToMapCommand());
    }
    
    public virtual void ExecuteLoadMissionShowUp()
    {
        LoadMissionShowUp.OnNext(new LoadMissionShowUpCommand());
    }
    
    /// <summary>
    /// All three commands are registered with typeof(void), which matches Execute methods that take
    /// no arguments.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("StartMission", StartMission) {
                    ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("BackToMap", BackToMap) {
                    ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadMissionShowUp", LoadMissionShowUp) {
                    ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Registers the six properties and then Enemies, reading the fields directly, so this must
    /// come after Bind. The scalar properties use four false flags, while Enemies has its first two
    /// flags set.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_StaminaProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_FirstClearRewardNameProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_DifficultyProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExpProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_DescriptionProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Enemies, true, true, false, false));
    }
}
/// <summary>
/// Extends the observable base with a plain field, an auto-property and another plain field.
/// Setting any of them does not publish a change the way the base accessors do.
/// </summary>
public class MissionShowUpViewModel : MissionShowUpViewModelBase
{
    
    /// <summary>
    /// Null until something assigns it. Invoking it directly while it is null throws, so a caller
    /// has to check it first or use ?.Invoke().
    /// </summary>
    public System.Action ConfirmCallback;
    
    /// <summary>
    /// Plain auto-property that defaults to 0. Unlike AdventureMapMissionViewModel.MissionId, it is
    /// not backed by a P property object.
    /// </summary>
    public long MissionId { get; set; }
    
    public MissionShowUpViewModel(string id) : base(id) { }

    /// <summary>
    /// Plain field of the same MissionStatus type that the map mission keeps observably in Status.
    /// Nothing here links this field to that property.
    /// </summary>
    public MissionStatus MissionStatus;
        
}
