/*
 * Base view for one deck slot, bound to a HeroDeckSlotViewModel. InitializeViewModel copies the
 * hidden serialized fields into a fresh view model and resolves the HeroIcon view to its view
 * model. Bind then connects each of six properties to an overridable handler when its _Bind toggle
 * is on, passing the matching OnlyWhenChanged flag. IsReady is seeded but has no binding or
 * handler. The two Execute methods push commands into the view model with the slot as sender.
 */
using System;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;


public class HeroDeckSlotViewBase : uFrame.MVVM.Views.ViewBase {
    /// <summary>
    /// These serialized values become the view model's starting state in InitializeViewModel.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector()]
    public UserHero _UserHero;
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector()]
    public string _Id;
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector()]
    public int _Index;
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector()]
    public bool _IsEmpty;
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector()]
    public HeroDeckSlotState _State;
    /// <summary>
    /// Holds a view, not a view model. Its view model is fetched and given to the slot as HeroIcon.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector()]
    public uFrame.MVVM.Views.ViewBase _HeroIcon;
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector()]
    public bool _IsReady;
    /// <summary>
    /// Each OnlyWhenChanged flag is passed to BindProperty for its property. FormerlySerializedAs
    /// keeps values saved under the earlier field names.
    /// </summary>
    [FormerlySerializedAs("_UserHeroonlyWhenChanged")]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("UserHero")]
    [HideInInspector()]
    protected bool _UserHeroOnlyWhenChanged;
    [FormerlySerializedAs("_IsEmptyonlyWhenChanged")]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("IsEmpty")]
    [HideInInspector()]
    protected bool _IsEmptyOnlyWhenChanged;
    [FormerlySerializedAs("_IdonlyWhenChanged")]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("Id")]
    [HideInInspector()]
    protected bool _IdOnlyWhenChanged;
    [FormerlySerializedAs("_HeroIcononlyWhenChanged")]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("HeroIcon")]
    [HideInInspector()]
    protected bool _HeroIconOnlyWhenChanged;
    [FormerlySerializedAs("_IndexonlyWhenChanged")]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("Index")]
    [HideInInspector()]
    protected bool _IndexOnlyWhenChanged;
    [FormerlySerializedAs("_StateonlyWhenChanged")]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("State")]
    [HideInInspector()]
    protected bool _StateOnlyWhenChanged;
    /// <summary>
    /// Each _Bind toggle defaults to true. Turning one off skips that property's binding, so its
    /// handler never fires.
    /// </summary>
    [UFToggleGroup("UserHero")]
    [HideInInspector()]
    public bool _BindUserHero = true;
    [UFToggleGroup("IsEmpty")]
    [HideInInspector()]
    public bool _BindIsEmpty = true;
    [UFToggleGroup("Id")]
    [HideInInspector()]
    public bool _BindId = true;
    [UFToggleGroup("HeroIcon")]
    [HideInInspector()]
    public bool _BindHeroIcon = true;
    [UFToggleGroup("Index")]
    [HideInInspector()]
    public bool _BindIndex = true;
    [UFToggleGroup("State")]
    [HideInInspector()]
    public bool _BindState = true;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(HeroDeckSlotViewModel);
        }
    }
    
    /// <summary>
    /// Casts ViewModelObject. If a view model of another type is attached, the cast throws.
    /// </summary>
    public HeroDeckSlotViewModel HeroDeckSlot {
        get {
            return ((HeroDeckSlotViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        // Copies the serialized values in field order. A missing HeroIcon view, or one whose view
        // model is not a HeroIconViewModel, leaves HeroIcon null.
        var heroDeckSlot = ((HeroDeckSlotViewModel)(model));
        heroDeckSlot.UserHero = this._UserHero;
        heroDeckSlot.Id = this._Id;
        heroDeckSlot.Index = this._Index;
        heroDeckSlot.IsEmpty = this._IsEmpty;
        heroDeckSlot.State = this._State;
        HeroIconViewModel heroHeroIcon;
        heroHeroIcon = (this._HeroIcon == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._HeroIcon) as HeroIconViewModel);
        heroDeckSlot.HeroIcon = heroHeroIcon;
        heroDeckSlot.IsReady = this._IsReady;
    }
    
    public override void Bind() {
        base.Bind();
        // Bindings are made only after base.Bind, so HeroDeckSlot is available to read each
        // property.
        if(this._BindUserHero) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.HeroDeckSlot.UserHeroProperty, this.UserHeroChanged, this._UserHeroOnlyWhenChanged);
        }
        if(this._BindIsEmpty) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.HeroDeckSlot.IsEmptyProperty, this.IsEmptyChanged, this._IsEmptyOnlyWhenChanged);
        }
        if(this._BindId) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.HeroDeckSlot.IdProperty, this.IdChanged, this._IdOnlyWhenChanged);
        }
        if(this._BindHeroIcon) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.HeroDeckSlot.HeroIconProperty, this.HeroIconChanged, this._HeroIconOnlyWhenChanged);
        }
        if(this._BindIndex) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.HeroDeckSlot.IndexProperty, this.IndexChanged, this._IndexOnlyWhenChanged);
        }
        if(this._BindState) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.HeroDeckSlot.StateProperty, this.StateChanged, this._StateOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hooks for subclasses. Each one receives the new value of its bound property.
    /// </summary>
    public virtual void UserHeroChanged(UserHero arg1) {
    }
    
    public virtual void IsEmptyChanged(bool arg1) {
    }
    
    public virtual void IdChanged(string arg1) {
    }
    
    public virtual void HeroIconChanged(HeroIconViewModel arg1) {
    }
    
    public virtual void IndexChanged(int arg1) {
    }
    
    public virtual void StateChanged(HeroDeckSlotState arg1) {
    }
    
    public virtual void ExecuteLoadHeroDeckSlot() {
        // The command carries this slot's view model as Sender, so handlers can tell which slot
        // issued it.
        this.HeroDeckSlot.LoadHeroDeckSlot.OnNext(new LoadHeroDeckSlotCommand() {
                    Sender = this.HeroDeckSlot,
        });
    }
    
    public virtual void ExecuteClickHeroDeckSlot() {
        this.HeroDeckSlot.ClickHeroDeckSlot.OnNext(new ClickHeroDeckSlotCommand() {
                    Sender = this.HeroDeckSlot,
        });
    }
}
