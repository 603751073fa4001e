/*
 * Holds the adventure map's observable list of mission view models and four commands for loading
 * missions and moving between chapters. Bind creates the Missions collection and the signals. The
 * Execute methods push fresh command objects through the signals, and only one of those commands
 * carries a long argument. FillCommands and FillProperties register these members by name. The
 * derived class adds a flag and a plain list of positions, neither of which is observable.
 */
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using UnityEngine;


public class AdventureMapViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{
    
    /// <summary>
    /// Null until Bind assigns it, like the signal fields below, so reading Missions earlier
    /// returns null.
    /// </summary>
    private uFrame.MVVM.ViewModels.ModelCollection<AdventureMapMissionViewModel> _Missions;
    
    private uFrame.MVVM.ViewModels.Signal<LoadAllMissionCompleteCommand> _LoadAllMissionComplete;
    
    private uFrame.MVVM.ViewModels.Signal<LoadAllMissionCommand> _LoadAllMission;
    
    private uFrame.MVVM.ViewModels.Signal<MoveToChapterCommand> _MoveToChapter;
    
    private uFrame.MVVM.ViewModels.Signal<LoadDataChapterCommand> _LoadDataChapter;
    
    public AdventureMapViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual uFrame.MVVM.ViewModels.ModelCollection<AdventureMapMissionViewModel> Missions
    {
        get
        {
            return this._Missions;
        }
        set
        {
            this._Missions = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<LoadAllMissionCompleteCommand> LoadAllMissionComplete
    {
        get
        {
            return this._LoadAllMissionComplete;
        }
        set
        {
            this._LoadAllMissionComplete = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<LoadAllMissionCommand> LoadAllMission
    {
        get
        {
            return this._LoadAllMission;
        }
        set
        {
            this._LoadAllMission = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<MoveToChapterCommand> MoveToChapter
    {
        get
        {
            return this._MoveToChapter;
        }
        set
        {
            this._MoveToChapter = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<LoadDataChapterCommand> LoadDataChapter
    {
        get
        {
            return this._LoadDataChapter;
        }
        set
        {
            this._LoadDataChapter = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        this.LoadAllMissionComplete = new uFrame.MVVM.ViewModels.Signal<LoadAllMissionCompleteCommand>(this);
        this.LoadAllMission = new uFrame.MVVM.ViewModels.Signal<LoadAllMissionCommand>(this);
        this.MoveToChapter = new uFrame.MVVM.ViewModels.Signal<MoveToChapterCommand>(this);
        this.LoadDataChapter = new uFrame.MVVM.ViewModels.Signal<LoadDataChapterCommand>(this);
        // The collection is owned by this view model and named "Missions". Calling Bind again
        // replaces it with a new instance, and anyone reading Missions afterwards no longer sees
        // the earlier items.
        this._Missions = new uFrame.MVVM.ViewModels.ModelCollection<AdventureMapMissionViewModel>(this, "Missions");
    }
    
    public virtual void ExecuteLoadAllMissionComplete()
    {
        LoadAllMissionComplete.OnNext(new LoadAllMissionCompleteCommand());
    }
    
    /// <summary>
    /// The only command that carries data: the long argument is copied into the command's Argument
    /// field. For example, ExecuteLoadAllMission(3) pushes a command whose Argument is 3.
    /// </summary>
    public virtual void ExecuteLoadAllMission(long argument)
    {
        LoadAllMission.OnNext(new LoadAllMissionCommand() {
                    Argument = argument});
    }
    
    public virtual void ExecuteMoveToChapter()
    {
        MoveToChapter.OnNext(new MoveToChapterCommand());
    }
    
    public virtual void ExecuteLoadDataChapter()
    {
        LoadDataChapter.OnNext(new LoadDataChapterCommand());
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadAllMissionComplete", LoadAllMissionComplete) {
                    ParameterType = typeof(void)});
        // typeof(long) matches the argument that ExecuteLoadAllMission wraps. The other three
        // commands are registered with typeof(void).
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadAllMission", LoadAllMission) {
                    ParameterType = typeof(long)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("MoveToChapter", MoveToChapter) {
                    ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadDataChapter", LoadDataChapter) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Missions is registered with its first two flags true. MissionShowUpViewModel registers
        // its Enemies collection the same way.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Missions, true, true, false, false));
    }
}
public class AdventureMapViewModel : AdventureMapViewModelBase
{
    /// <summary>
    /// Plain field, false by default. Assigning it publishes no change.
    /// </summary>
    public bool IsGoBackToCurrentLocation;
    /// <summary>
    /// Initialised when the object is constructed, so it is never null unless reassigned. It is
    /// separate from the Missions collection and from each mission's MissionPosition, and nothing
    /// here keeps them in step.
    /// </summary>
    public List<Vector2> MissionPositions = new List<Vector2>();
    public AdventureMapViewModel(string id) : base(id) { }
    
}
