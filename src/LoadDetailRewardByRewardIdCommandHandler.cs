using System;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;

public class LoadDetailRewardByRewardIdCommand : ViewModelCommand
{    
}

public class ShowDayAnimationCommand : ViewModelCommand
{    
}

public class HideDayAnimationCommand : ViewModelCommand
{    
}

public class SelectThisLoginDayCommand : ViewModelCommand
{    
}
#region Classes
public class ReloadLoginRewardMenuCommand : ViewModelCommand
{    
}

public class ReloadLoginRewardDoneCommand : ViewModelCommand
{    
}
#endregion

public class ReloadRewardPackageCommand : ViewModelCommand
{    
}

public class ReloadLoginEventRewardCommand : ViewModelCommand
{    
}

#region Classes
/// <summary>
/// Base Model Object for LoginDayEventViewModel.
/// </summary>
public class LoginDayEventViewModelBase : ViewModel {
    
    private P<int> _DayProperty;
    
    private P<LoginRewardItem> _rewardItemProperty;

    private P<bool> _IsTodayRewardProperty;

    public LoginDayEventViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Gets a Property for the Day property within the LoginDayEventViewModel ViewModel.
    /// </summary>
    public virtual P<int> DayProperty {
        get {
            return _DayProperty;
        }
        set {
            _DayProperty = value;
        } 
    }

    /// <summary>
    /// Gets a Property for the rewardItem property within the LoginDayEventViewModel ViewModel.
    /// </summary>
    public virtual P<LoginRewardItem> rewardItemProperty {
        get {
            return _rewardItemProperty;
        }
        set {
            _rewardItemProperty = value;
        } 
    }

    public virtual P<bool> IsTodayRewardProperty {
        get {
            return _IsTodayRewardProperty;
        }
        set {
            _IsTodayRewardProperty = value;
        } 
    }
    
    /// <summary>
    /// Gets or sets the value of the underlying Day property within the LoginDayEventViewModel ViewModel.
    /// </summary>
    public virtual int Day {
        get {
            return DayProperty.Value;
        }
        set {
            DayProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the value of the underlying rewardItem property within the LoginDayEventViewModel ViewModel.
    /// </summary>
    public virtual LoginRewardItem rewardItem {
        get {
            return rewardItemProperty.Value;
        }
        set {
            rewardItemProperty.Value = value;
        }
    }

    public virtual bool IsTodayReward {
        get {
            return IsTodayRewardProperty.Value;
        }
        set {
            IsTodayRewardProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Binds model and view model fields and properties.
    /// </summary>
    public override void Bind() {
        base.Bind();
        // Properties
        this._DayProperty = new P<int>(this, "Day");
        this._rewardItemProperty = new P<LoginRewardItem>(this, "rewardItem");
        this._IsTodayRewardProperty = new P<bool>(this, "IsTodayReward");
    }
    
    /// <summary>
    /// Creates a list of this view model's commands information.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    /// <summary>
    /// Creates a list of this view model's property information.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // All four flags are false, so these are plain values rather than collections or computed
        // properties.
        list.Add(new ViewModelPropertyInfo(_DayProperty,
                false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_rewardItemProperty,
                false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsTodayRewardProperty,
                false, false, false, false));
    }
}

public class LoginDayEventViewModel : LoginDayEventViewModelBase {
    
    /// <summary>
    /// A plain field, not a bound property, so changing it does not notify any view.
    /// </summary>
    public bool isRewardCollected;
    
    public LoginDayEventViewModel(string id) : 
            base(id) {
    }

}
#endregion
#region Classes
/// <summary>
/// Base Model Object for LoginDayViewModel.
/// </summary>
public class LoginDayViewModelBase : ViewModel {
    
    private P<int> _DayProperty;
    
    private P<LoginRewardItem> _RewardItemProperty;
    
    private P<int> _NowDayProperty;
    
    private P<bool> _IsSelectProperty;
    
    private P<MasterRewardPackage> _RewardProperty;
    
    private Signal<ShowDayAnimationCommand> _ShowDayAnimation;
    
    private Signal<HideDayAnimationCommand> _HideDayAnimation;
    
    private Signal<SelectThisLoginDayCommand> _SelectThisLoginDay;

    public LoginDayViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Gets a Property for the Day property within the LoginDayViewModel ViewModel.
    /// </summary>
    public virtual P<int> DayProperty {
        get {
            return _DayProperty;
        }
        set {
            _DayProperty = value;
        } 
    }
    
    /// <summary>
    /// Gets a Property for the RewardItem property within the LoginDayViewModel ViewModel.
    /// </summary>
    public virtual P<LoginRewardItem> RewardItemProperty {
        get {
            return _RewardItemProperty;
        }
        set {
            _RewardItemProperty = value;
        } 
    }
    
    /// <summary>
    /// Gets a Property for the NowDay property within the LoginDayViewModel ViewModel.
    /// </summary>
    public virtual P<int> NowDayProperty {
        get {
            return _NowDayProperty;
        }
        set {
            _NowDayProperty = value;
        } 
    }
    
    /// <summary>
    /// Gets a Property for the IsSelect property within the LoginDayViewModel ViewModel.
    /// </summary>
    public virtual P<bool> IsSelectProperty {
        get {
            return _IsSelectProperty;
        }
        set {
            _IsSelectProperty = value;
        } 
    }
    
    /// <summary>
    /// Gets a Property for the Reward property within the LoginDayViewModel ViewModel.
    /// </summary>
    public virtual P<MasterRewardPackage> RewardProperty {
        get {
            return _RewardProperty;
        }
        set {
            _RewardProperty = value;
        } 
    }
    
    /// <summary>
    /// Gets or sets the value of the underlying Day property within the LoginDayViewModel ViewModel.
    /// </summary>
    public virtual int Day {
        get {
            return DayProperty.Value;
        }
        set {
            DayProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the value of the underlying RewardItem property within the LoginDayViewModel ViewModel.
    /// </summary>
    public virtual LoginRewardItem RewardItem {
        get {
            return RewardItemProperty.Value;
        }
        set {
            RewardItemProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the value of the underlying NowDay property within the LoginDayViewModel ViewModel.
    /// </summary>
    public virtual int NowDay {
        get {
            return NowDayProperty.Value;
        }
        set {
            NowDayProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the value of the underlying IsSelect property within the LoginDayViewModel ViewModel.
    /// </summary>
    public virtual bool IsSelect {
        get {
            return IsSelectProperty.Value;
        }
        set {
            IsSelectProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the value of the underlying Reward property within the LoginDayViewModel ViewModel.
    /// </summary>
    public virtual MasterRewardPackage Reward {
        get {
            return RewardProperty.Value;
        }
        set {
            RewardProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Gets the signal associated with the ShowDayAnimation command.
    /// </summary>
    public virtual Signal<ShowDayAnimationCommand> ShowDayAnimation {
        get {
            return _ShowDayAnimation;
        }
        set {
            _ShowDayAnimation = value;
        } 
    }
    
    /// <summary>
    /// Gets the signal associated with the HideDayAnimation command.
    /// </summary>
    public virtual Signal<HideDayAnimationCommand> HideDayAnimation {
        get {
            return _HideDayAnimation;
        }
        set {
            _HideDayAnimation = value;
        } 
    }
    
    /// <summary>
    /// Gets the signal associated with the SelectThisLoginDay command.
    /// </summary>
    public virtual Signal<SelectThisLoginDayCommand> SelectThisLoginDay {
        get {
            return _SelectThisLoginDay;
        }
        set {
            _SelectThisLoginDay = value;
        } 
    }
    
    /// <summary>
    /// Binds model and view model fields and properties.
    /// </summary>
    public override void Bind() {
        // Signals and properties are created here; calling the Execute methods or property
        // accessors before Bind throws a null reference.
        base.Bind();
        // Properties
		this.ShowDayAnimation = new Signal<ShowDayAnimationCommand>(this);
		this.HideDayAnimation = new Signal<HideDayAnimationCommand>(this);
		this.SelectThisLoginDay = new Signal<SelectThisLoginDayCommand>(this);
        this._DayProperty = new P<int>(this, "Day");
        this._RewardItemProperty = new P<LoginRewardItem>(this, "RewardItem");
        this._NowDayProperty = new P<int>(this, "NowDay");
        this._IsSelectProperty = new P<bool>(this, "IsSelect");
        this._RewardProperty = new P<MasterRewardPackage>(this, "Reward");
    }
    
    /// <summary>
    /// Invokes the ShowDayAnimation passing a new Instance of ShowDayAnimationCommand as the parameter.
    /// </summary>
    public virtual void ExecuteShowDayAnimation() {
        this.ShowDayAnimation.OnNext(new ShowDayAnimationCommand());
    }
    
    /// <summary>
    /// Invokes the HideDayAnimation passing a new Instance of HideDayAnimationCommand as the parameter.
    /// </summary>
    public virtual void ExecuteHideDayAnimation() {
        this.HideDayAnimation.OnNext(new HideDayAnimationCommand());
    }
    
    /// <summary>
    /// Invokes the SelectThisLoginDay passing a new Instance of SelectThisLoginDayCommand as the parameter.
    /// </summary>
    public virtual void ExecuteSelectThisLoginDay() {
        // LoginRewardMenuController subscribes to this signal and reads the command's Sender to
        // find which day was tapped.
        this.SelectThisLoginDay.OnNext(new SelectThisLoginDayCommand());
    }
    
    /// <summary>
    /// Creates a list of this view model's commands information.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ShowDayAnimation", this.ShowDayAnimation) {
                ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("HideDayAnimation", this.HideDayAnimation) {
                ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("SelectThisLoginDay", this.SelectThisLoginDay) {
                ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Creates a list of this view model's property information.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_DayProperty,
                false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_RewardItemProperty,
                false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NowDayProperty,
                false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsSelectProperty,
                false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_RewardProperty,
                false, false, false, false));
    }
}

public class LoginDayViewModel : LoginDayViewModelBase {
    
    public LoginDayViewModel(string id) : 
            base(id) {
    }

}
#endregion
#region Classes
/// <summary>
/// Base Model Object for LoginEventRewardViewModel.
/// </summary>
public class LoginEventRewardViewModelBase : ViewModel {

    private P<LoginRewardItem> _SelectedRewardItemProperty;
    
    private P<MasterLoginReward> _RewardPackageProperty;
    
    private ModelCollection<LoginDayEventViewModel> _EventRewards;
    
    private Signal<ReloadLoginEventRewardCommand> _ReloadLoginEventReward;

    public LoginEventRewardViewModelBase(string id) : 
            base(id) {
    }

    public virtual P<LoginRewardItem> SelectedRewardItemProperty {
        get {
            return _SelectedRewardItemProperty;
        }
        set {
            _SelectedRewardItemProperty = value;
        } 
    }
    
    public virtual P<MasterLoginReward> RewardPackageProperty {
        get {
            return _RewardPackageProperty;
        }
        set {
            _RewardPackageProperty = value;
        } 
    }
    
    public virtual LoginRewardItem SelectedRewardItem {
        get {
            return SelectedRewardItemProperty.Value;
        }
        set {
            SelectedRewardItemProperty.Value = value;
        }
    }
    
    public virtual MasterLoginReward RewardPackage {
        get {
            return RewardPackageProperty.Value;
        }
        set {
            RewardPackageProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Gets a Model Collection for the EventRewards property within the LoginEventRewardViewModel ViewModel.
    /// </summary>
    public virtual ModelCollection<LoginDayEventViewModel> EventRewards {
        get {
            return _EventRewards;
        }
        set {
            _EventRewards = value;
        } 
    }
    
    /// <summary>
    /// Gets the signal associated with the ReloadLoginEventReward command.
    /// </summary>
    public virtual Signal<ReloadLoginEventRewardCommand> ReloadLoginEventReward {
        get {
            return _ReloadLoginEventReward;
        }
        set {
            _ReloadLoginEventReward = value;
        } 
    }
    
    /// <summary>
    /// Binds model and view model fields and properties.
    /// </summary>
    public override void Bind() {
        base.Bind();
        // Properties
        this.ReloadLoginEventReward = new Signal<ReloadLoginEventRewardCommand>(this);
        this._SelectedRewardItemProperty = new P<LoginRewardItem>(this, "SelectedRewardItem");
        this._RewardPackageProperty = new P<MasterLoginReward>(this, "RewardPackage");
        this._EventRewards = new ModelCollection<LoginDayEventViewModel>(this, "EventRewards");
    }
    
    /// <summary>
    /// Invokes the ReloadLoginEventReward passing a new Instance of ReloadLoginEventRewardCommand as the parameter.
    /// </summary>
    public virtual void ExecuteReloadLoginEventReward() {
        this.ReloadLoginEventReward.OnNext(new ReloadLoginEventRewardCommand());
    }
    
    /// <summary>
    /// Creates a list of this view model's commands information.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ReloadLoginEventReward", this.ReloadLoginEventReward) {
                ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Creates a list of this view model's property information.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_SelectedRewardItemProperty,
                false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_RewardPackageProperty,
                false, false, false, false));
        // EventRewards is a collection, so it is flagged differently from the single-value
        // properties.
        list.Add(new ViewModelPropertyInfo(_EventRewards,
                true, true, false, false));
    }
}

public class LoginEventRewardViewModel : LoginEventRewardViewModelBase {
    
    /// <summary>
    /// A plain field; the view is not notified when it changes.
    /// </summary>
    public int curentRewardIndex;
    
    public LoginEventRewardViewModel(string id) : 
            base(id) {
    }

}
#endregion
#region Classes
/// <summary>
/// Base Model Object for LoginRewardDetailViewModel.
/// </summary>
public class LoginRewardDetailViewModelBase : ViewModel {
    
    private P<int> _DayProperty;
    
    private P<LoginRewardItem> _RewardItemProperty;

    public LoginRewardDetailViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Gets a Property for the Day property within the LoginRewardDetailViewModel ViewModel.
    /// </summary>
    public virtual P<int> DayProperty {
        get {
            return _DayProperty;
        }
        set {
            _DayProperty = value;
        } 
    }
    
    /// <summary>
    /// Gets a Property for the RewardItem property within the LoginRewardDetailViewModel ViewModel.
    /// </summary>
    public virtual P<LoginRewardItem> RewardItemProperty {
        get {
            return _RewardItemProperty;
        }
        set {
            _RewardItemProperty = value;
        } 
    }
    
    /// <summary>
    /// Gets or sets the value of the underlying Day property within the LoginRewardDetailViewModel ViewModel.
    /// </summary>
    public virtual int Day {
        get {
            return DayProperty.Value;
        }
        set {
            DayProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Gets or sets the value of the underlying RewardItem property within the LoginRewardDetailViewModel ViewModel.
    /// </summary>
    public virtual LoginRewardItem RewardItem {
        get {
            return RewardItemProperty.Value;
        }
        set {
            RewardItemProperty.Value = value;
        }
    }

    /// <summary>
    /// Binds model and view model fields and properties.
    /// </summary>
    public override void Bind() {
        base.Bind();
        // Properties
        this._DayProperty = new P<int>(this, "Day");
        this._RewardItemProperty = new P<LoginRewardItem>(this, "RewardItem");
    }

    /// <summary>
    /// Creates a list of this view model's commands information.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    /// <summary>
    /// Creates a list of this view model's property information.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_DayProperty,
                false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_RewardItemProperty,
                false, false, false, false));
    }
}

public class LoginRewardDetailViewModel : LoginRewardDetailViewModelBase {

    public LoginRewardDetailViewModel(string id) : 
            base(id) {
    }
}
#endregion
