/*
 * Holds the observable state and command signals of one formation entry: thirteen P properties,
 * four hero view-model collections and seven command signals. Bind creates all of them, then calls
 * ResetDescription so that Description is recomputed whenever Name, ValueFront, Level, NumFront,
 * ValueBack or NumBack changes. The Execute methods push empty command objects through their
 * signals, and subscribers elsewhere react to them. FillCommands and FillProperties list the same
 * signals and properties by name so the framework can enumerate them. ComputeDescription here
 * returns null, and subclasses override it to supply the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;

public class FormationSpineViewModelBase : ViewModel
{
    /// <summary>
    /// Subscription returned by the last ResetDescription call. It is null until the first call and
    /// is replaced on each later call.
    /// </summary>
    private IDisposable _DescriptionDisposable;
    /// <summary>
    /// Each P, collection and signal field below stays null until Bind assigns it.
    /// </summary>
    private P<string> _DescriptionProperty;
    private P<float> _ValueFrontProperty;
    private P<FormationType> _TypeProperty;
    private P<int> _NumBackProperty;
    private P<int> _CurrentFormationProperty;
    private P<string> _NameProperty;
    private P<float> _ValueBackProperty;
    private P<int> _PriceProperty;
    private P<int> _LevelProperty;
    private P<bool> _SelectedProperty;
    private P<int> _NumFrontProperty;
    private P<bool> _MaxLevelProperty;
    private P<string> _IdProperty;
    private ModelCollection<HeroAnimationViewModel> _HerosDefensive;
    private ModelCollection<HeroAnimationViewModel> _HerosOffensive;
    private ModelCollection<HeroAnimationViewModel> _HerosBasic;
    private ModelCollection<HeroAnimationViewModel> _HerosBalanced;
    private Signal<SelectFormationCommand> _SelectFormation;
    private Signal<LoadHerosCompleteCommand> _LoadHerosComplete;
    private Signal<PreFormationCommand> _PreFormation;
    private Signal<NextFormationCommand> _NextFormation;
    private Signal<UpgradeFormationCommand> _UpgradeFormation;
    private Signal<LoadCurrentDeckCommand> _LoadCurrentDeck;
    private Signal<LoadFormationCommand> _LoadFormation;

    public FormationSpineViewModelBase(string id) : base(id)
    {
    }

    /// <summary>
    /// Swapping a property object through one of these setters after Bind does not move the
    /// Description computation to the new object. Call ResetDescription again after replacing any
    /// dependent.
    /// </summary>
    public virtual P<string> DescriptionProperty
    {
        get { return _DescriptionProperty; }
        set { _DescriptionProperty = value; }
    }

    public virtual P<float> ValueFrontProperty
    {
        get { return _ValueFrontProperty; }
        set { _ValueFrontProperty = value; }
    }

    public virtual P<FormationType> TypeProperty
    {
        get { return _TypeProperty; }
        set { _TypeProperty = value; }
    }

    public virtual P<int> NumBackProperty
    {
        get { return _NumBackProperty; }
        set { _NumBackProperty = value; }
    }

    public virtual P<int> CurrentFormationProperty
    {
        get { return _CurrentFormationProperty; }
        set { _CurrentFormationProperty = value; }
    }

    public virtual P<string> NameProperty
    {
        get { return _NameProperty; }
        set { _NameProperty = value; }
    }

    public virtual P<float> ValueBackProperty
    {
        get { return _ValueBackProperty; }
        set { _ValueBackProperty = value; }
    }

    public virtual P<int> PriceProperty
    {
        get { return _PriceProperty; }
        set { _PriceProperty = value; }
    }

    public virtual P<int> LevelProperty
    {
        get { return _LevelProperty; }
        set { _LevelProperty = value; }
    }

    public virtual P<bool> SelectedProperty
    {
        get { return _SelectedProperty; }
        set { _SelectedProperty = value; }
    }

    public virtual P<int> NumFrontProperty
    {
        get { return _NumFrontProperty; }
        set { _NumFrontProperty = value; }
    }

    public virtual P<bool> MaxLevelProperty
    {
        get { return _MaxLevelProperty; }
        set { _MaxLevelProperty = value; }
    }

    public virtual P<string> IdProperty
    {
        get { return _IdProperty; }
        set { _IdProperty = value; }
    }


    /// <summary>
    /// Each typed accessor reads or writes the Value of its P, so using one before Bind throws
    /// NullReferenceException.
    /// </summary>
    public virtual string Description
    {
        // The value is produced by ComputeDescription through the computed binding. A direct write
        // lasts only until a dependent changes and the computation runs again.
        get { return DescriptionProperty.Value; }
        set { DescriptionProperty.Value = value; }
    }

    public virtual float ValueFront
    {
        get { return ValueFrontProperty.Value; }
        set { ValueFrontProperty.Value = value; }
    }

    public virtual FormationType Type
    {
        get { return TypeProperty.Value; }
        set { TypeProperty.Value = value; }
    }

    public virtual int NumBack
    {
        get { return NumBackProperty.Value; }
        set { NumBackProperty.Value = value; }
    }

    public virtual int CurrentFormation
    {
        get { return CurrentFormationProperty.Value; }
        set { CurrentFormationProperty.Value = value; }
    }

    public virtual string Name
    {
        get { return NameProperty.Value; }
        set { NameProperty.Value = value; }
    }

    public virtual float ValueBack
    {
        get { return ValueBackProperty.Value; }
        set { ValueBackProperty.Value = value; }
    }

    public virtual int Price
    {
        get { return PriceProperty.Value; }
        set { PriceProperty.Value = value; }
    }

    public virtual int Level
    {
        get { return LevelProperty.Value; }
        set { LevelProperty.Value = value; }
    }

    public virtual bool Selected
    {
        get { return SelectedProperty.Value; }
        set { SelectedProperty.Value = value; }
    }

    public virtual int NumFront
    {
        get { return NumFrontProperty.Value; }
        set { NumFrontProperty.Value = value; }
    }

    public virtual bool MaxLevel
    {
        get { return MaxLevelProperty.Value; }
        set { MaxLevelProperty.Value = value; }
    }

    public virtual string Id
    {
        get { return IdProperty.Value; }
        set { IdProperty.Value = value; }
    }

    /// <summary>
    /// The four hero collections start empty in Bind and are filled elsewhere.
    /// </summary>
    public virtual ModelCollection<HeroAnimationViewModel> HerosDefensive
    {
        get { return _HerosDefensive; }
        set { _HerosDefensive = value; }
    }

    public virtual ModelCollection<HeroAnimationViewModel> HerosOffensive
    {
        get { return _HerosOffensive; }
        set { _HerosOffensive = value; }
    }

    public virtual ModelCollection<HeroAnimationViewModel> HerosBasic
    {
        get { return _HerosBasic; }
        set { _HerosBasic = value; }
    }

    public virtual ModelCollection<HeroAnimationViewModel> HerosBalanced
    {
        get { return _HerosBalanced; }
        set { _HerosBalanced = value; }
    }

    /// <summary>
    /// The setters let a signal be replaced. The Execute methods and FillCommands use whichever
    /// signal object is assigned when they run.
    /// </summary>
    public virtual Signal<SelectFormationCommand> SelectFormation
    {
        get { return _SelectFormation; }
        set { _SelectFormation = value; }
    }

    public virtual Signal<LoadHerosCompleteCommand> LoadHerosComplete
    {
        get { return _LoadHerosComplete; }
        set { _LoadHerosComplete = value; }
    }

    public virtual Signal<PreFormationCommand> PreFormation
    {
        get { return _PreFormation; }
        set { _PreFormation = value; }
    }

    public virtual Signal<NextFormationCommand> NextFormation
    {
        get { return _NextFormation; }
        set { _NextFormation = value; }
    }

    public virtual Signal<UpgradeFormationCommand> UpgradeFormation
    {
        get { return _UpgradeFormation; }
        set { _UpgradeFormation = value; }
    }

    public virtual Signal<LoadCurrentDeckCommand> LoadCurrentDeck
    {
        get { return _LoadCurrentDeck; }
        set { _LoadCurrentDeck = value; }
    }

    public virtual Signal<LoadFormationCommand> LoadFormation
    {
        get { return _LoadFormation; }
        set { _LoadFormation = value; }
    }

    /// <summary>
    /// Signals, properties and collections must all exist before ResetDescription runs.
    /// ResetDescription reads the dependent properties and _DescriptionProperty, so moving that
    /// call earlier would pass null objects to the computation.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Each signal gets this view model as its owner.
        SelectFormation = new Signal<SelectFormationCommand>(this);
        LoadHerosComplete = new Signal<LoadHerosCompleteCommand>(this);
        PreFormation = new Signal<PreFormationCommand>(this);
        NextFormation = new Signal<NextFormationCommand>(this);
        UpgradeFormation = new Signal<UpgradeFormationCommand>(this);
        LoadCurrentDeck = new Signal<LoadCurrentDeckCommand>(this);
        LoadFormation = new Signal<LoadFormationCommand>(this);
        // The string passed with each property is its name, the same name the typed accessor
        // exposes.
        _DescriptionProperty = new P<string>(this, "Description");
        _ValueFrontProperty = new P<float>(this, "ValueFront");
        _TypeProperty = new P<FormationType>(this, "Type");
        _NumBackProperty = new P<int>(this, "NumBack");
        _CurrentFormationProperty = new P<int>(this, "CurrentFormation");
        _NameProperty = new P<string>(this, "Name");
        _ValueBackProperty = new P<float>(this, "ValueBack");
        _PriceProperty = new P<int>(this, "Price");
        _LevelProperty = new P<int>(this, "Level");
        _SelectedProperty = new P<bool>(this, "Selected");
        _NumFrontProperty = new P<int>(this, "NumFront");
        _MaxLevelProperty = new P<bool>(this, "MaxLevel");
        _IdProperty = new P<string>(this, "Id");
        _HerosDefensive = new ModelCollection<HeroAnimationViewModel>(this, "HerosDefensive");
        _HerosOffensive = new ModelCollection<HeroAnimationViewModel>(this, "HerosOffensive");
        _HerosBasic = new ModelCollection<HeroAnimationViewModel>(this, "HerosBasic");
        _HerosBalanced = new ModelCollection<HeroAnimationViewModel>(this, "HerosBalanced");
        // Must stay last in Bind because it needs the properties created above.
        ResetDescription();
    }

    /// <summary>
    /// Each Execute method sends a new, empty command object. Calling one before Bind throws
    /// because the signal is still null.
    /// </summary>
    public virtual void ExecuteSelectFormation()
    {
        SelectFormation.OnNext(new SelectFormationCommand{});
    }

    public virtual void ExecuteLoadHerosComplete()
    {
        LoadHerosComplete.OnNext(new LoadHerosCompleteCommand{});
    }

    public virtual void ExecutePreFormation()
    {
        PreFormation.OnNext(new PreFormationCommand{});
    }

    public virtual void ExecuteNextFormation()
    {
        NextFormation.OnNext(new NextFormationCommand{});
    }

    public virtual void ExecuteUpgradeFormation()
    {
        UpgradeFormation.OnNext(new UpgradeFormationCommand{});
    }

    public virtual void ExecuteLoadCurrentDeck()
    {
        LoadCurrentDeck.OnNext(new LoadCurrentDeckCommand{});
    }

    public virtual void ExecuteLoadFormation()
    {
        LoadFormation.OnNext(new LoadFormationCommand{});
    }

    /// <summary>
    /// Registers every signal under its name. ParameterType is void because none of these commands
    /// takes an argument.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // A name here should match the accessor of the same signal, because this list is how the
        // framework looks commands up by name.
        list.Add(new ViewModelCommandInfo("SelectFormation", SelectFormation) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("LoadHerosComplete", LoadHerosComplete) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("PreFormation", PreFormation) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("NextFormation", NextFormation) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("UpgradeFormation", UpgradeFormation) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("LoadCurrentDeck", LoadCurrentDeck) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("LoadFormation", LoadFormation) { ParameterType = typeof(void) });
    }

    /// <summary>
    /// Registers every property and collection with four flags each.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Description is the only entry whose last flag is true, and it is the one property that
        // ResetDescription turns into a computed value.
        list.Add(new ViewModelPropertyInfo(_DescriptionProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_ValueFrontProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NumBackProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentFormationProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ValueBackProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PriceProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_LevelProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SelectedProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NumFrontProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MaxLevelProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IdProperty, false, false, false, false));
        // The four hero collections are the only entries whose first two flags are true.
        list.Add(new ViewModelPropertyInfo(_HerosDefensive, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_HerosOffensive, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_HerosBasic, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_HerosBalanced, true, true, false, false));
    }

    /// <summary>
    /// Yields the six properties whose changes trigger a recompute of Description. The order here
    /// is not the argument order used in the derived ComputeDescription.
    /// </summary>
    public virtual IEnumerable<IObservableProperty> GetDescriptionDependents()
    {
        yield return NameProperty;
        yield return ValueFrontProperty;
        yield return LevelProperty;
        yield return NumFrontProperty;
        yield return ValueBackProperty;
        yield return NumBackProperty;
    }

    /// <summary>
    /// Can be called more than once, for example after a dependent property object is replaced.
    /// </summary>
    public virtual void ResetDescription()
    {
        // Disposes the previous binding first, so repeated calls do not leave several computations
        // writing to Description.
        if (_DescriptionDisposable != null)
        {
            _DescriptionDisposable.Dispose();
        }
        // ToComputed runs ComputeDescription whenever a dependent changes. DisposeWith ties the
        // new subscription to this view model's lifetime.
        _DescriptionDisposable = _DescriptionProperty.ToComputed(ComputeDescription,
            GetDescriptionDependents().ToArray()).DisposeWith(this); 
    }

    /// <summary>
    /// Returns null here, so Description stays null unless a subclass such as
    /// FormationSpineViewModel overrides this.
    /// </summary>
    public virtual string ComputeDescription()
    { return null; }
}
