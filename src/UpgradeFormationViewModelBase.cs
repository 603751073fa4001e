/*
 * Backing view model for upgrading a formation. Current and next front and back values, price,
 * success rate and name are observables, and UpgradeInfo is a text computed from them. Bind
 * creates three command signals and ten observables, then calls ResetUpgradeInfo. ResetUpgradeInfo
 * recomputes UpgradeInfo through ComputeUpgradeInfo whenever one of the eight observables from
 * GetUpgradeInfoDependents changes. FillCommands and FillProperties publish the signals and
 * observables by name. The base ComputeUpgradeInfo returns null, so the text comes from a subclass
 * override.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;

public class UpgradeFormationViewModelBase : ViewModel {
    /// <summary>
    /// Holds the live UpgradeInfo computation so a later ResetUpgradeInfo can dispose it; null
    /// until the first reset.
    /// </summary>
    private IDisposable _UpgradeInfoDisposable;
    
    /// <summary>
    /// All observables are null until Bind, so the plain accessors below throw on them before that.
    /// </summary>
    private P<string> _UpgradeInfoProperty;
    private P<string> _NameProperty;
    private P<FormationType> _TypeProperty;
    private P<int> _CurrentLevelProperty;
    private P<float> _ValueFrontProperty;
    private P<float> _ValueBackProperty;
    private P<float> _ValueFrontNextProperty;
    private P<float> _ValueBackNextProperty;
    private P<int> _PriceProperty;
    private P<float> _SuccessRateProperty;
    /// <summary>
    /// Signals for closing, confirming and hiding, created in Bind and raised by the Execute
    /// methods.
    /// </summary>
    private Signal<CloseUpgradeFormationCommand> _CloseUpgradeFormation;
    private Signal<ConfirmUpgradeFormationCommand> _ConfirmUpgradeFormation;
    private Signal<HidePopUpCommand> _HidePopUp;
    
    public UpgradeFormationViewModelBase(string id)
        : base(id) {
    }
    
    /// <summary>
    /// An observable replaced through these setters goes unseen by the UpgradeInfo computation
    /// until ResetUpgradeInfo runs again, because that computation captured the instances present
    /// at the time.
    /// </summary>
    public virtual P<string> UpgradeInfoProperty {
        get {
            return _UpgradeInfoProperty;
        }
        set {
            _UpgradeInfoProperty = value;
        }
    }
    
    public virtual P<string> NameProperty {
        get {
            return _NameProperty;
        }
        set {
            _NameProperty = value;
        }
    }
    
    public virtual P<FormationType> TypeProperty {
        get {
            return _TypeProperty;
        }
        set {
            _TypeProperty = value;
        }
    }
    
    public virtual P<int> CurrentLevelProperty {
        get {
            return _CurrentLevelProperty;
        }
        set {
            _CurrentLevelProperty = value;
        }
    }
    
    public virtual P<float> ValueFrontProperty {
        get {
            return _ValueFrontProperty;
        }
        set {
            _ValueFrontProperty = value;
        }
    }
    
    public virtual P<float> ValueBackProperty {
        get {
            return _ValueBackProperty;
        }
        set {
            _ValueBackProperty = value;
        }
    }
    
    /// <summary>
    /// ValueFrontNext and ValueBackNext are dependents of UpgradeInfo just like the current values.
    /// </summary>
    public virtual P<float> ValueFrontNextProperty {
        get {
            return _ValueFrontNextProperty;
        }
        set {
            _ValueFrontNextProperty = value;
        }
    }
    
    public virtual P<float> ValueBackNextProperty {
        get {
            return _ValueBackNextProperty;
        }
        set {
            _ValueBackNextProperty = value;
        }
    }
    
    public virtual P<int> PriceProperty {
        get {
            return _PriceProperty;
        }
        set {
            _PriceProperty = value;
        }
    }
    
    public virtual P<float> SuccessRateProperty {
        get {
            return _SuccessRateProperty;
        }
        set {
            _SuccessRateProperty = value;
        }
    }

    /// <summary>
    /// Each set goes through the current observable, so a write to a dependent such as Price reruns
    /// ComputeUpgradeInfo.
    /// </summary>
    public virtual string UpgradeInfo {
        get {
            return UpgradeInfoProperty.Value;
        }
        set {
            UpgradeInfoProperty.Value = value;
        }
    }

    public virtual string Name {
        get {
            return NameProperty.Value;
        }
        set {
            NameProperty.Value = value;
        }
    }

    public virtual FormationType Type {
        get {
            return TypeProperty.Value;
        }
        set {
            TypeProperty.Value = value;
        }
    }

    public virtual int CurrentLevel {
        get {
            return CurrentLevelProperty.Value;
        }
        set {
            CurrentLevelProperty.Value = value;
        }
    }

    public virtual float ValueFront {
        get {
            return ValueFrontProperty.Value;
        }
        set {
            ValueFrontProperty.Value = value;
        }
    }

    public virtual float ValueBack {
        get {
            return ValueBackProperty.Value;
        }
        set {
            ValueBackProperty.Value = value;
        }
    }

    public virtual float ValueFrontNext {
        get {
            return ValueFrontNextProperty.Value;
        }
        set {
            ValueFrontNextProperty.Value = value;
        }
    }

    public virtual float ValueBackNext {
        get {
            return ValueBackNextProperty.Value;
        }
        set {
            ValueBackNextProperty.Value = value;
        }
    }

    public virtual int Price {
        get {
            return PriceProperty.Value;
        }
        set {
            PriceProperty.Value = value;
        }
    }

    public virtual float SuccessRate {
        get {
            return SuccessRateProperty.Value;
        }
        set {
            SuccessRateProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Replacing a signal leaves handlers attached to the old instance behind.
    /// </summary>
    public virtual Signal<CloseUpgradeFormationCommand> CloseUpgradeFormation {
        get {
            return _CloseUpgradeFormation;
        }
        set {
            _CloseUpgradeFormation = value;
        }
    }
    
    public virtual Signal<ConfirmUpgradeFormationCommand> ConfirmUpgradeFormation {
        get {
            return _ConfirmUpgradeFormation;
        }
        set {
            _ConfirmUpgradeFormation = value;
        }
    }
    
    public virtual Signal<HidePopUpCommand> HidePopUp {
        get {
            return _HidePopUp;
        }
        set {
            _HidePopUp = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // All signals and observables must exist before ResetUpgradeInfo reads them.
        CloseUpgradeFormation = new Signal<CloseUpgradeFormationCommand>(this);
        ConfirmUpgradeFormation = new Signal<ConfirmUpgradeFormationCommand>(this);
        HidePopUp = new Signal<HidePopUpCommand>(this);
        _UpgradeInfoProperty = new P<string>(this, "UpgradeInfo");
        _NameProperty = new P<string>(this, "Name");
        _TypeProperty = new P<FormationType>(this, "Type");
        _CurrentLevelProperty = new P<int>(this, "CurrentLevel");
        _ValueFrontProperty = new P<float>(this, "ValueFront");
        _ValueBackProperty = new P<float>(this, "ValueBack");
        _ValueFrontNextProperty = new P<float>(this, "ValueFrontNext");
        _ValueBackNextProperty = new P<float>(this, "ValueBackNext");
        _PriceProperty = new P<int>(this, "Price");
        _SuccessRateProperty = new P<float>(this, "SuccessRate");
        // Last, because the computation reads _UpgradeInfoProperty and the eight dependents built
        // above.
        ResetUpgradeInfo();
    }
    
    /// <summary>
    /// Each Execute method sends a new argument-free command through its signal; FillCommands
    /// registers them with a void ParameterType to match.
    /// </summary>
    public virtual void ExecuteCloseUpgradeFormation() {
        CloseUpgradeFormation.OnNext(new CloseUpgradeFormationCommand());
    }
    
    public virtual void ExecuteConfirmUpgradeFormation() {
        ConfirmUpgradeFormation.OnNext(new ConfirmUpgradeFormationCommand());
    }
    
    public virtual void ExecuteHidePopUp() {
        HidePopUp.OnNext(new HidePopUpCommand());
    }
    
    /// <summary>
    /// Publishes the three signals by name; if called before Bind it would register null signals.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("CloseUpgradeFormation", CloseUpgradeFormation) { ParameterType=typeof(void) });
        list.Add(new ViewModelCommandInfo("ConfirmUpgradeFormation", ConfirmUpgradeFormation) { ParameterType=typeof(void) });
        list.Add(new ViewModelCommandInfo("HidePopUp", HidePopUp) { ParameterType=typeof(void) });
    }

    protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // UpgradeInfo alone carries the last flag, matching the one observable made computed by
        // ResetUpgradeInfo.
        list.Add(new ViewModelPropertyInfo(_UpgradeInfoProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        // Type is registered but, not being a dependent, never refreshes UpgradeInfo.
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentLevelProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ValueFrontProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ValueBackProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ValueFrontNextProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ValueBackNextProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PriceProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SuccessRateProperty, false, false, false, false));
    }
    
    /// <summary>
    /// Eight dependents, with Type and UpgradeInfo excluded. The concrete ComputeUpgradeInfo reads
    /// only three of them, so a Price or SuccessRate change reruns it and yields the same text.
    /// </summary>
    public virtual IEnumerable<IObservableProperty> GetUpgradeInfoDependents() {
        yield return ValueFrontProperty;
        yield return PriceProperty;
        yield return CurrentLevelProperty;
        yield return SuccessRateProperty;
        yield return ValueBackProperty;
        yield return ValueFrontNextProperty;
        yield return ValueBackNextProperty;
        yield return NameProperty;
        yield break;
    }

    public virtual void ResetUpgradeInfo() {
        // Disposing the old computation first keeps two from writing UpgradeInfo after a repeated
        // reset.
        if (_UpgradeInfoDisposable != null) {
            _UpgradeInfoDisposable.Dispose();
        }
        // ToArray snapshots the dependents at this moment, and DisposeWith ties the subscription
        // to this view model. Example: setting CurrentLevel from 4 to 5 reruns ComputeUpgradeInfo
        // and stores the new text in UpgradeInfo.
        _UpgradeInfoDisposable = _UpgradeInfoProperty.ToComputed(ComputeUpgradeInfo, this.GetUpgradeInfoDependents().ToArray()).DisposeWith(this);
    }
    
    /// <summary>
    /// Null unless overridden; UpgradeFormationViewModel supplies the formatted text.
    /// </summary>
    public virtual string ComputeUpgradeInfo() {
        return null;
    }
}
