/*
 * Backing view model for a formation. Every value is a uFrame observable property and every action
 * a Signal, and all of them are created together in Bind. Bind builds the observables and then
 * calls ResetDescription. That call turns Description into a computed value: ComputeDescription
 * produces it, and it is refreshed when any property listed by GetDescriptionDependents changes.
 * FillCommands and FillProperties publish the same signals and observables under their names so
 * bindings can find them. Subclasses supply the text by overriding ComputeDescription, since the
 * base version returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;

public class FormationViewModelBase : ViewModel {
    /// <summary>
    /// Subscription of the current Description computation, kept so ResetDescription can dispose it
    /// before building a new one; null until the first reset.
    /// </summary>
    private IDisposable _DescriptionDisposable;
    
    /// <summary>
    /// Every P&lt;&gt; field stays null until Bind runs, so the plain value accessors below throw
    /// NullReferenceException if used before binding.
    /// </summary>
    private P<string> _DescriptionProperty;
    private P<bool> _MaxLevelProperty;
    private P<string> _IdProperty;
    private P<bool> _SelectedProperty;
    private P<FormationType> _TypeProperty;
    private P<int> _PriceProperty;
    private P<int> _LevelProperty;
    private P<int> _NumFrontProperty;
    private P<float> _ValueFrontProperty;
    private P<int> _NumBackProperty;
    private P<float> _ValueBackProperty;
    private P<string> _NameProperty;
    /// <summary>
    /// Command channels raised by the Execute methods; also null before Bind.
    /// </summary>
    private Signal<UpgradeFormationCommand> _UpgradeFormation;
    private Signal<SelectFormationCommand> _SelectFormation;
    private Signal<LoadFormationCommand> _LoadFormation;
    
    public FormationViewModelBase(string id)
        : base(id) {
    }
    
    /// <summary>
    /// These setters replace the observable itself. The computed Description keeps listening to the
    /// instances captured at its last ResetDescription, so a replaced dependent needs another reset
    /// before its changes count.
    /// </summary>
    public virtual P<string> DescriptionProperty {
        get {
            return _DescriptionProperty;
        }
        set {
            _DescriptionProperty = value;
        }
    }
    
    public virtual P<bool> MaxLevelProperty {
        get {
            return _MaxLevelProperty;
        }
        set {
            _MaxLevelProperty = value;
        }
    }
    
    public virtual P<string> IdProperty {
        get {
            return _IdProperty;
        }
        set {
            _IdProperty = value;
        }
    }
    
    public virtual P<bool> SelectedProperty {
        get {
            return _SelectedProperty;
        }
        set {
            _SelectedProperty = value;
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
    
    public virtual P<int> PriceProperty {
        get {
            return _PriceProperty;
        }
        set {
            _PriceProperty = value;
        }
    }
    
    public virtual P<int> LevelProperty {
        get {
            return _LevelProperty;
        }
        set {
            _LevelProperty = value;
        }
    }
    
    public virtual P<int> NumFrontProperty {
        get {
            return _NumFrontProperty;
        }
        set {
            _NumFrontProperty = value;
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
    
    public virtual P<int> NumBackProperty {
        get {
            return _NumBackProperty;
        }
        set {
            _NumBackProperty = value;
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
    
    public virtual P<string> NameProperty {
        get {
            return _NameProperty;
        }
        set {
            _NameProperty = value;
        }
    }

    /// <summary>
    /// Value wrappers read and write through the current observable, so a set notifies its
    /// subscribers and, for a dependent, recomputes Description.
    /// </summary>
    public virtual string Description {
        get {
            return DescriptionProperty.Value;
        }
        set {
            DescriptionProperty.Value = value;
        }
    }

    public virtual bool MaxLevel {
        get {
            return MaxLevelProperty.Value;
        }
        set {
            MaxLevelProperty.Value = value;
        }
    }

    public virtual string Id {
        get {
            return IdProperty.Value;
        }
        set {
            IdProperty.Value = value;
        }
    }

    public virtual bool Selected {
        get {
            return SelectedProperty.Value;
        }
        set {
            SelectedProperty.Value = value;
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

    public virtual int Price {
        get {
            return PriceProperty.Value;
        }
        set {
            PriceProperty.Value = value;
        }
    }

    public virtual int Level {
        get {
            return LevelProperty.Value;
        }
        set {
            LevelProperty.Value = value;
        }
    }

    public virtual int NumFront {
        get {
            return NumFrontProperty.Value;
        }
        set {
            NumFrontProperty.Value = value;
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

    public virtual int NumBack {
        get {
            return NumBackProperty.Value;
        }
        set {
            NumBackProperty.Value = value;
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

    public virtual string Name {
        get {
            return NameProperty.Value;
        }
        set {
            NameProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Replacing a signal leaves handlers subscribed to the old instance attached to that old
    /// instance only.
    /// </summary>
    public virtual Signal<UpgradeFormationCommand> UpgradeFormation {
        get {
            return _UpgradeFormation;
        }
        set {
            _UpgradeFormation = value;
        }
    }
    
    public virtual Signal<SelectFormationCommand> SelectFormation {
        get {
            return _SelectFormation;
        }
        set {
            _SelectFormation = value;
        }
    }
    
    public virtual Signal<LoadFormationCommand> LoadFormation {
        get {
            return _LoadFormation;
        }
        set {
            _LoadFormation = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Signals and observables are newly created on each Bind, replacing any earlier instances.
        UpgradeFormation = new Signal<UpgradeFormationCommand>(this);
        SelectFormation = new Signal<SelectFormationCommand>(this);
        LoadFormation = new Signal<LoadFormationCommand>(this);
        _DescriptionProperty = new P<string>(this, "Description");
        _MaxLevelProperty = new P<bool>(this, "MaxLevel");
        _IdProperty = new P<string>(this, "Id");
        _SelectedProperty = new P<bool>(this, "Selected");
        _TypeProperty = new P<FormationType>(this, "Type");
        _PriceProperty = new P<int>(this, "Price");
        _LevelProperty = new P<int>(this, "Level");
        _NumFrontProperty = new P<int>(this, "NumFront");
        _ValueFrontProperty = new P<float>(this, "ValueFront");
        _NumBackProperty = new P<int>(this, "NumBack");
        _ValueBackProperty = new P<float>(this, "ValueBack");
        _NameProperty = new P<string>(this, "Name");
        // Must come last: the computation reads _DescriptionProperty and the six dependent
        // observables created above, which would still be null if it ran earlier.
        ResetDescription();
    }
    
    /// <summary>
    /// Each Execute method pushes a fresh, empty command through its signal; the void ParameterType
    /// in FillCommands matches that no argument is carried.
    /// </summary>
    public virtual void ExecuteUpgradeFormation() {
        UpgradeFormation.OnNext(new UpgradeFormationCommand());
    }
    
    public virtual void ExecuteSelectFormation() {
        SelectFormation.OnNext(new SelectFormationCommand());
    }
    
    public virtual void ExecuteLoadFormation() {
        LoadFormation.OnNext(new LoadFormationCommand());
    }
    
    /// <summary>
    /// Registers the three signals by name; it reads the signal properties, so it only registers
    /// real signals once Bind has run.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("UpgradeFormation", UpgradeFormation) { ParameterType=typeof(void) });
        list.Add(new ViewModelCommandInfo("SelectFormation", SelectFormation) { ParameterType=typeof(void) });
        list.Add(new ViewModelCommandInfo("LoadFormation", LoadFormation) { ParameterType=typeof(void) });
    }

    protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Description differs from the rest only in its last flag, matching the one observable
        // that ResetDescription makes computed.
        list.Add(new ViewModelPropertyInfo(_DescriptionProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_MaxLevelProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SelectedProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PriceProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_LevelProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NumFrontProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ValueFrontProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NumBackProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ValueBackProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
    }
    
    /// <summary>
    /// A change to any of these six reruns ComputeDescription; Price, MaxLevel, Id, Selected and
    /// Type are absent, so changing them leaves Description unchanged. Virtual so a subclass can
    /// widen the list, which takes effect only through a call to ResetDescription, as Bind makes.
    /// </summary>
    public virtual IEnumerable<IObservableProperty> GetDescriptionDependents() {
        yield return ValueBackProperty;
        yield return LevelProperty;
        yield return ValueFrontProperty;
        yield return NumFrontProperty;
        yield return NameProperty;
        yield return NumBackProperty;
        yield break;
    }

    public virtual void ResetDescription() {
        // Disposing first keeps a repeated reset from leaving two computations writing the same
        // property.
        if (_DescriptionDisposable != null) {
            _DescriptionDisposable.Dispose();
        }
        // ToArray snapshots the dependents now, and DisposeWith ties the new subscription to this
        // view model's disposal. Example: after Bind, setting Level from 2 to 3 reruns
        // ComputeDescription and stores its string in Description.
        _DescriptionDisposable = _DescriptionProperty.ToComputed(ComputeDescription, this.GetDescriptionDependents().ToArray()).DisposeWith(this);
    }
    
    /// <summary>
    /// Base text is null, so without a subclass override Description stays null.
    /// </summary>
    public virtual string ComputeDescription() {
        return null;
    }
}
