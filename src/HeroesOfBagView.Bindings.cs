/*
 * Base view for the bag hero list. Inspector values for sort type and sort direction seed the view
 * model. Bind connects the hero collection, two properties, the skipped-types collection and two
 * command completions to overridable handlers, and each of these bindings has its own toggle. The
 * Execute methods push commands into the view model's command streams. Subclasses override the
 * empty handlers to react.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using System;
using UnityEngine.Serialization;

public class HeroesOfBagViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Copied into the view model's SortType in InitializeViewModel. The field is hidden in the
    /// inspector but still saved.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFGroup("View Model Properties")]
    public HeroSortType _SortType;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFGroup("View Model Properties")]
    public SortDirection _SortDirection;
    
    /// <summary>
    /// Parent transform under which the collection binding places the hero entry views.
    /// FormerlySerializedAs lets data saved under the older field name still load into this field.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFGroup("Heroes")]
    [FormerlySerializedAs("_Heroesparent")]
    protected UnityEngine.Transform _HeroesParent;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFGroup("Heroes")]
    [FormerlySerializedAs("_HeroesviewFirst")]
    protected bool _HeroesViewFirst;

    /// <summary>
    /// When true, the sort type handler runs only when the value actually changes. The sort
    /// direction flag below works the same way.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFGroup("SortType")]
    [FormerlySerializedAs("_SortTypeonlyWhenChanged")]
    protected bool _SortTypeOnlyWhenChanged;

    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFGroup("SortDirection")]
    [FormerlySerializedAs("_SortDirectiononlyWhenChanged")]
    protected bool _SortDirectionOnlyWhenChanged;
    
    /// <summary>
    /// Each Bind toggle decides whether Bind sets up the matching binding. When a toggle is off,
    /// that binding is never created and its handler is not called by it.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFToggleGroup("Heroes")]
    public bool _BindHeroes = true;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFToggleGroup("SortType")]
    public bool _BindSortType = true;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFToggleGroup("SortDirection")]
    public bool _BindSortDirection = true;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFToggleGroup("SkipHeroTypes")]
    public bool _BindSkipHeroTypes = true;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFToggleGroup("RefreshHeroesOfBag")]
    public bool _BindRefreshHeroesOfBag = true;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UFToggleGroup("ResetHeroesOfBag")]
    public bool _BindResetHeroesOfBag = true;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Tells the framework which view model type to create for this view.
    /// </summary>
    public override System.Type ViewModelType {
        get {
            return typeof(HeroesOfBagViewModel);
        }
    }
    
    /// <summary>
    /// The bound view model cast to its concrete type. It throws if a view model of another type is
    /// bound.
    /// </summary>
    public HeroesOfBagViewModel HeroesOfBag {
        get {
            return ((HeroesOfBagViewModel)(ViewModelObject));
        }
    }
    
    /// <summary>
    /// Runs after the base setup and overwrites the model's sort settings with the serialized
    /// inspector values.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((HeroesOfBagViewModel)(model));
        vm.SortType = _SortType;
        vm.SortDirection = _SortDirection;
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindHeroes) {
            // Each item in Heroes gets a view from HeroesCreateView, placed under _HeroesParent.
            // HeroesAdded is called as items enter the collection and HeroesRemoved as they leave.
            this.BindToViewCollection<HeroInBagViewModel>(HeroesOfBag.Heroes, HeroesCreateView, HeroesAdded, HeroesRemoved, _HeroesParent, _HeroesViewFirst);
        }
        if (_BindSortType) {
            this.BindProperty<HeroSortType>(HeroesOfBag.SortTypeProperty, SortTypeChanged, _SortTypeOnlyWhenChanged);
        }
        if (_BindSortDirection) {
            this.BindProperty<SortDirection>(HeroesOfBag.SortDirectionProperty, SortDirectionChanged, _SortDirectionOnlyWhenChanged);
        }
        if (_BindSkipHeroTypes) {
            // Adding to or removing from the skipped hero types collection calls the matching
            // handler.
            this.BindCollection<HeroType>(HeroesOfBag.SkipHeroTypes, SkipHeroTypesOnAdd, SkipHeroTypesOnRemove);
        }
        if (_BindRefreshHeroesOfBag) {
            // These handlers run after the command has executed, not when it is issued.
            this.BindCommandExecuted<RefreshHeroesOfBagCommand>(HeroesOfBag.RefreshHeroesOfBag, RefreshHeroesOfBagExecuted);
        }
        if (_BindResetHeroesOfBag) {
            this.BindCommandExecuted<ResetHeroesOfBagCommand>(HeroesOfBag.ResetHeroesOfBag, ResetHeroesOfBagExecuted);
        }
    }
    
    /// <summary>
    /// By default, the base class instantiates a view for the item's view model.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase HeroesCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void HeroesAdded(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void HeroesRemoved(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void SortTypeChanged(HeroSortType arg1) {
    }
    
    public virtual void SortDirectionChanged(SortDirection arg1) {
    }
    
    public virtual void SkipHeroTypesOnAdd(HeroType arg1) {
    }
    
    public virtual void SkipHeroTypesOnRemove(HeroType arg1) {
    }
    
    public virtual void RefreshHeroesOfBagExecuted(RefreshHeroesOfBagCommand command) {
    }
    
    public virtual void ResetHeroesOfBagExecuted(ResetHeroesOfBagCommand command) {
    }
    
    public virtual void ExecuteClickHeroOfBag() {
        // Sends a click command with no argument. The overload further down carries the clicked
        // hero.
        HeroesOfBag.ClickHeroOfBag.OnNext(new ClickHeroOfBagCommand() {
                Sender = HeroesOfBag,
        });
    }
    
    public virtual void ExecuteLoadHeroesOfBag() {
        HeroesOfBag.LoadHeroesOfBag.OnNext(new LoadHeroesOfBagCommand() {
                Sender = HeroesOfBag,
        });
    }
    
    public virtual void ExecuteLoadHeroesOfBagDone() {
        HeroesOfBag.LoadHeroesOfBagDone.OnNext(new LoadHeroesOfBagDoneCommand() {
                Sender = HeroesOfBag,
        });
    }
    
    public virtual void ExecuteRefreshHeroesOfBag() {
        HeroesOfBag.RefreshHeroesOfBag.OnNext(new RefreshHeroesOfBagCommand() {
                Sender = HeroesOfBag,
        });
    }
    
    public virtual void ExecuteSelectFirstHeroOfBag() {
        HeroesOfBag.SelectFirstHeroOfBag.OnNext(new SelectFirstHeroOfBagCommand() {
                Sender = HeroesOfBag,
        });
    }
    
    public virtual void ExecuteToggleSkipHeroType() {
        HeroesOfBag.ToggleSkipHeroType.OnNext(new ToggleSkipHeroTypeCommand() {
                Sender = HeroesOfBag,
        });
    }
    
    public virtual void ExecuteResetHeroesOfBag() {
        HeroesOfBag.ResetHeroesOfBag.OnNext(new ResetHeroesOfBagCommand() {
                Sender = HeroesOfBag,
        });
    }
    
    public virtual void ExecuteDeselectAllHeroesOfBag() {
        HeroesOfBag.DeselectAllHeroesOfBag.OnNext(new DeselectAllHeroesOfBagCommand() {
                Sender = HeroesOfBag,
        });
    }
    
    /// <summary>
    /// Sends the clicked hero entry as the command argument, along with the sender.
    /// </summary>
    public virtual void ExecuteClickHeroOfBag(HeroInBagViewModel arg) {
        HeroesOfBag.ClickHeroOfBag.OnNext(new ClickHeroOfBagCommand() {
                Sender = HeroesOfBag,
                Argument = arg,
        });
    }

    /// <summary>
    /// Sends the hero type to toggle as the argument. The parameterless overload sends none.
    /// </summary>
    public virtual void ExecuteToggleSkipHeroType(HeroType arg) {
        HeroesOfBag.ToggleSkipHeroType.OnNext(new ToggleSkipHeroTypeCommand() {
                Sender = HeroesOfBag,
                Argument = arg,
        });
    }
}
