/*
 * Holds the state and commands of a login reward menu: a reward package, selected and current day
 * values, a new-day flag, a collection of LoginDayViewModel entries and two reload signals. Bind
 * creates every reactive property, the collection and both signals, and their backing fields are
 * null before it runs. Each wrapper property and Execute method therefore depends on Bind having
 * run first. FillCommands and FillProperties describe the same members to the framework, reading
 * the objects that Bind created.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

public class LoginRewardMenuViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{
    
    // declare cached properties
    private uFrame.MVVM.ViewModels.P<MasterLoginReward> _RewardPackageProperty;
    
    /// <summary>
    /// SelectedDay and CurrentDay hold references to LoginDayViewModel objects. Nothing here
    /// requires either of them to be a member of Days.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<LoginDayViewModel> _SelectedDayProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _IsNewDayProperty;

    private uFrame.MVVM.ViewModels.P<LoginDayViewModel> _CurrentDayProperty;
    
    private ModelCollection<LoginDayViewModel> _Days;
    
    private Signal<ReloadLoginRewardMenuCommand> _ReloadLoginRewardMenu;
    
    private Signal<ReloadLoginRewardDoneCommand> _ReloadLoginRewardDone;

    
    public LoginRewardMenuViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// The setters for the property objects replace the whole reactive object. Subscriptions made
    /// on the old object do not see values written through RewardPackage afterwards.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<MasterLoginReward> RewardPackageProperty {
        get {
            return _RewardPackageProperty;
        }
        set {
            _RewardPackageProperty = value;
        }
    }

    public virtual uFrame.MVVM.ViewModels.P<LoginDayViewModel> SelectedDayProperty {
        get {
            return _SelectedDayProperty;
        }
        set {
            _SelectedDayProperty = value;
        }
    }

    public virtual uFrame.MVVM.ViewModels.P<bool> IsNewDayProperty {
        get {
            return _IsNewDayProperty;
        }
        set {
            _IsNewDayProperty = value;
        }
    }

    public virtual uFrame.MVVM.ViewModels.P<LoginDayViewModel> CurrentDayProperty {
        get {
            return _CurrentDayProperty;
        }
        set {
            _CurrentDayProperty = value;
        }
    }

    /// <summary>
    /// Reads and writes go through RewardPackageProperty.Value, so they throw
    /// NullReferenceException before Bind or after the property object is set to null. The other
    /// value wrappers below behave the same way.
    /// </summary>
    public virtual MasterLoginReward RewardPackage {
        get {
            return RewardPackageProperty.Value;
        }
        set {
            RewardPackageProperty.Value = value;
        }
    }
    
    public virtual LoginDayViewModel SelectedDay {
        get {
            return SelectedDayProperty.Value;
        }
        set {
            SelectedDayProperty.Value = value;
        }
    }
    
    public virtual bool IsNewDay {
        get {
            return IsNewDayProperty.Value;
        }
        set {
            IsNewDayProperty.Value = value;
        }
    }
    
    public virtual LoginDayViewModel CurrentDay {
        get {
            return CurrentDayProperty.Value;
        }
        set {
            CurrentDayProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<LoginDayViewModel> Days {
        get {
            return _Days;
        }
        set {
            _Days = value;
        }
    }
    
    public virtual Signal<ReloadLoginRewardMenuCommand> ReloadLoginRewardMenu {
        get {
            return _ReloadLoginRewardMenu;
        }
        set {
            _ReloadLoginRewardMenu = value;
        }
    }
    
    public virtual Signal<ReloadLoginRewardDoneCommand> ReloadLoginRewardDone {
        get {
            return _ReloadLoginRewardDone;
        }
        set {
            _ReloadLoginRewardDone = value;
        }
    }

    /// <summary>
    /// Creates the two signals first, then the four properties and the Days collection, each given
    /// this view model and a fixed name. Calling Bind again replaces all of them with new objects.
    /// </summary>
    public override void Bind() {
        base.Bind();

        this.ReloadLoginRewardMenu = new uFrame.MVVM.ViewModels.Signal<ReloadLoginRewardMenuCommand>(this);
        this.ReloadLoginRewardDone = new uFrame.MVVM.ViewModels.Signal<ReloadLoginRewardDoneCommand>(this);

        this._RewardPackageProperty = new uFrame.MVVM.ViewModels.P<MasterLoginReward>(this, "RewardPackage");
        this._SelectedDayProperty = new uFrame.MVVM.ViewModels.P<LoginDayViewModel>(this, "SelectedDay");
        this._IsNewDayProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsNewDay");
        this._CurrentDayProperty = new uFrame.MVVM.ViewModels.P<LoginDayViewModel>(this, "CurrentDay");

        this._Days = new ModelCollection<LoginDayViewModel>(this, "Days");

    }

    public virtual void ExecuteReloadLoginRewardMenu() {
        // Publishes a new command with no Sender set, unlike the Execute methods in
        // LoginDayViewBase that fill it in.
        ReloadLoginRewardMenu.OnNext(new ReloadLoginRewardMenuCommand());
    }
    
    public virtual void ExecuteReloadLoginRewardDone() {
        ReloadLoginRewardDone.OnNext(new ReloadLoginRewardDoneCommand());
    }


    /// <summary>
    /// Registers both reload signals by name with ParameterType typeof(void), so neither is
    /// described as taking an argument. The entries hold null signals if this runs before Bind.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ReloadLoginRewardMenu", ReloadLoginRewardMenu)
        {
            ParameterType = typeof(void)
        });
        list.Add(new ViewModelCommandInfo("ReloadLoginRewardDone", ReloadLoginRewardDone)
        {
            ParameterType = typeof(void)
        });
    }

    /// <summary>
    /// The second flag is true only for the two LoginDayViewModel-valued properties and the Days
    /// collection, and the third flag is true only for Days. Every other flag is false.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._RewardPackageProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._SelectedDayProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._IsNewDayProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentDayProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._Days, true, true, false, false));
    }


}
