/*
 * Seeds and observes a GachaNewHeroAnimViewModel. Eight hidden serialized fields are copied into
 * the model in InitializeViewModel: a title, a skip-effect flag, a hero animation view, a new
 * flag, a character id, a name, a description and a rarity. The hero animation view is translated
 * to its own view model through ViewService before it is stored. Bind then subscribes one empty
 * virtual handler per property, each gated by its own _Bind toggle and carrying its own
 * OnlyWhenChanged flag, and two Execute methods push completion commands into the model.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using uFrame.IOC;
public class GachaNewHeroAnimViewBase : ViewBase {
    
    #region Fields
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public string _Title;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _SkipEffect;
    /// <summary>
    /// Holds a scene reference to another view rather than a value; InitializeViewModel stores that
    /// view's view model, not the view itself.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public ViewBase _HeroAnimation;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public bool _IsNew;
    /// <summary>
    /// Stored as a long, so the model's CharacterId and the CharacterIdChanged hook take the same
    /// 64-bit value without narrowing.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public long _CharacterId;
    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public string _Name;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public string _Description;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public RarityType _Rarity;
    #endregion

    #region Availables Properties and Triggers
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    
    
    // Start IProvideBindings Implementation
    
    public override Type ViewModelType {
        get {
            return typeof(GachaNewHeroAnimViewModel);
        }
    }
    
    public GachaNewHeroAnimViewModel GachaNewHeroAnim {
        get {
            return ((GachaNewHeroAnimViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Copies all eight fields after base initialization; the cast throws InvalidCastException if
    /// the model is not a GachaNewHeroAnimViewModel.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var viewModel = ((GachaNewHeroAnimViewModel)(model));
        viewModel.Title = this._Title;
        viewModel.SkipEffect = this._SkipEffect;
        // There are two ways to end with null. If no view is assigned, FetchViewModel is not
        // called at all. If the fetched model is not a HeroAnimationViewModel, 'as' yields null
        // instead of throwing. For example, an empty slot sets HeroAnimation to null and the rest
        // of the copy carries on as usual.
        viewModel.HeroAnimation = this._HeroAnimation == null? null : ViewService.FetchViewModel(this._HeroAnimation) as HeroAnimationViewModel;
        viewModel.IsNew = this._IsNew;
        viewModel.CharacterId = this._CharacterId;
        viewModel.Name = this._Name;
        viewModel.Description = this._Description;
        viewModel.Rarity = this._Rarity;
    }
    
    // Start IBindableView Implementation
    public override void Bind() {
        // Binding order follows these blocks, not the field order above. Every toggle defaults to
        // true, so all eight handlers are attached unless data turns one off.
        base.Bind();
        if (_BindSkipEffect) {
            this.BindProperty(this.GachaNewHeroAnim.SkipEffectProperty, this.SkipEffectChanged, _SkipEffectOnlyWhenChanged);
        }
        if (_BindDescription) {
            this.BindProperty(this.GachaNewHeroAnim.DescriptionProperty, this.DescriptionChanged, _DescriptionOnlyWhenChanged);
        }
        if (_BindTitle) {
            this.BindProperty(this.GachaNewHeroAnim.TitleProperty, this.TitleChanged, _TitleOnlyWhenChanged);
        }
        if (_BindRarity) {
            this.BindProperty(this.GachaNewHeroAnim.RarityProperty, this.RarityChanged, _RarityOnlyWhenChanged);
        }
        if (_BindIsNew) {
            this.BindProperty(this.GachaNewHeroAnim.IsNewProperty, this.IsNewChanged, _IsNewOnlyWhenChanged);
        }
        if (_BindName) {
            this.BindProperty(this.GachaNewHeroAnim.NameProperty, this.NameChanged, _NameOnlyWhenChanged);
        }
        if (_BindHeroAnimation) {
            // HeroAnimation is bound as an object reference, so HeroAnimationChanged sees whatever
            // view model the property holds, which may be null as set up in InitializeViewModel.
            this.BindProperty(this.GachaNewHeroAnim.HeroAnimationProperty, this.HeroAnimationChanged, _HeroAnimationOnlyWhenChanged);
        }
        if (_BindCharacterId) {
            this.BindProperty(this.GachaNewHeroAnim.CharacterIdProperty, this.CharacterIdChanged, _CharacterIdOnlyWhenChanged);
        }
    }
    #endregion

    #region Commands
    
    // Start ICommandBinder Implementation
    [HideInInspector()]
    [UFToggleGroup("SkipEffect")]
    public bool _BindSkipEffect = true;
    /// <summary>
    /// Through FormerlySerializedAs, Unity loads values saved under the lowercase 'onlyWhenChanged'
    /// name into this field; the same holds for every OnlyWhenChanged field below.
    /// </summary>
    [UFGroup("SkipEffect")]
    [HideInInspector()]
    [SerializeField]
    [FormerlySerializedAs("_SkipEffectonlyWhenChanged")]
    protected bool _SkipEffectOnlyWhenChanged;
    [UFToggleGroup("Description")]
    [HideInInspector()]
    public bool _BindDescription = true;
    [UFGroup("Description")]
    [FormerlySerializedAs("_DescriptiononlyWhenChanged")]
    [SerializeField]
    [HideInInspector()]
    protected bool _DescriptionOnlyWhenChanged;
    [HideInInspector()]
    [UFToggleGroup("Title")]
    public bool _BindTitle = true;
    [SerializeField]
    [FormerlySerializedAs("_TitleonlyWhenChanged")]
    [UFGroup("Title")]
    [HideInInspector()]
    protected bool _TitleOnlyWhenChanged;
    [UFToggleGroup("Rarity")]
    [HideInInspector()]
    public bool _BindRarity = true;
    [FormerlySerializedAs("_RarityonlyWhenChanged")]
    [UFGroup("Rarity")]
    [HideInInspector()]
    [SerializeField]
    protected bool _RarityOnlyWhenChanged;
    [UFToggleGroup("IsNew")]
    [HideInInspector()]
    public bool _BindIsNew = true;
    [FormerlySerializedAs("_IsNewonlyWhenChanged")]
    [UFGroup("IsNew")]
    [SerializeField]
    [HideInInspector()]
    protected bool _IsNewOnlyWhenChanged;
    [HideInInspector()]
    [UFToggleGroup("Name")]
    public bool _BindName = true;
    [FormerlySerializedAs("_NameonlyWhenChanged")]
    [HideInInspector()]
    [SerializeField]
    [UFGroup("Name")]
    protected bool _NameOnlyWhenChanged;
    [UFGroup("HeroAnimation")]
    [FormerlySerializedAs("_HeroAnimationonlyWhenChanged")]
    [SerializeField]
    [HideInInspector()]
    protected bool _HeroAnimationOnlyWhenChanged;
    [UFToggleGroup("HeroAnimation")]
    [HideInInspector()]
    public bool _BindHeroAnimation = true;
    [SerializeField]
    [HideInInspector()]
    [UFGroup("CharacterId")]
    [FormerlySerializedAs("_CharacterIdonlyWhenChanged")]
    protected bool _CharacterIdOnlyWhenChanged;
    [UFToggleGroup("CharacterId")]
    [HideInInspector()]
    public bool _BindCharacterId = true;
    /// <summary>
    /// Empty by default; these eight overrides are where a subclass reacts to property values, each
    /// typed to match its property.
    /// </summary>
    public virtual void SkipEffectChanged(bool arg1) {
    }
    
    public virtual void DescriptionChanged(string arg1) {
    }
    
    public virtual void TitleChanged(string arg1) {
    }
    
    public virtual void RarityChanged(RarityType arg1) {
    }
    
    public virtual void IsNewChanged(bool arg1) {
    }
    
    public virtual void NameChanged(string arg1) {
    }
    
    public virtual void HeroAnimationChanged(HeroAnimationViewModel arg1) {
    }
    
    public virtual void CharacterIdChanged(long arg1) {
    }
    
    /// <summary>
    /// Each call creates a new command with the current model as Sender and passes it to OnNext on
    /// the model's ShowNewHeroDone stream; ExecuteLoadNewHeroAnimDone does the same for
    /// LoadNewHeroAnimDone.
    /// </summary>
    public virtual void ExecuteShowNewHeroDone() {
        this.GachaNewHeroAnim.ShowNewHeroDone.OnNext(new ShowNewHeroDoneCommand() {
            Sender = this.GachaNewHeroAnim});
    }
    
    public virtual void ExecuteLoadNewHeroAnimDone() {
        this.GachaNewHeroAnim.LoadNewHeroAnimDone.OnNext(new LoadNewHeroAnimDoneCommand() {
            Sender = this.GachaNewHeroAnim});
    }
    #endregion
}
