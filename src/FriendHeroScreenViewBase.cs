/*
 * Connects a FriendHeroScreenViewModel to a Unity view built on HeroBoxContainerView.
 * InitializeViewModel copies the serialized field values into the view model, and Bind then uses
 * the toggle flags to decide what to wire up: the ListHeroEquip and ListSkill collections to child
 * views, and the HeroAnim and CurHero properties to change callbacks that subclasses can override.
 * The Execute methods push new command objects, with the view model as Sender, into the view
 * model's command streams. Every hook here is virtual and empty apart from the two create-view
 * factories.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.IOC;
using System;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using UnityEngine.Serialization;
using uFrame.MVVM.Bindings;


using uFrame.MVVM;

public class FriendHeroScreenViewBase : HeroBoxContainerView
{
    /// <summary>
    /// Parent transform passed to BindToViewCollection for ListHeroEquip item views.
    /// FormerlySerializedAs keeps values that were saved under the older lowercase field name.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("ListHeroEquip")]
    [FormerlySerializedAs("_ListHeroEquipparent")]
    [SerializeField]
    [HideInInspector]
    protected Transform _ListHeroEquipParent;

    /// <summary>
    /// Forwarded to BindToViewCollection as its last argument, next to the parent transform.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("ListHeroEquip")]
    [FormerlySerializedAs("_ListHeroEquipviewFirst")]
    [SerializeField]
    [HideInInspector]
    protected Boolean _ListHeroEquipViewFirst;

    [uFrame.MVVM.Attributes.UFGroup("ListSkill")]
    [FormerlySerializedAs("_ListSkillparent")]
    [SerializeField]
    [HideInInspector]
    protected Transform _ListSkillParent;

    [uFrame.MVVM.Attributes.UFGroup("ListSkill")]
    [FormerlySerializedAs("_ListSkillviewFirst")]
    [SerializeField]
    [HideInInspector]
    protected Boolean _ListSkillViewFirst;

    /// <summary>
    /// Forwarded as the third argument of BindProperty for HeroAnim. The CurHero flag below is
    /// forwarded the same way.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("HeroAnim")]
    [FormerlySerializedAs("_HeroAnimonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected Boolean _HeroAnimOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("CurHero")]
    [FormerlySerializedAs("_CurHeroonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected Boolean _CurHeroOnlyWhenChanged;
    /// <summary>
    /// Inspector-set starting values that InitializeViewModel copies into the matching view-model
    /// properties.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public UserHero _CurHero;


    /// <summary>
    /// Holds a view, not a view model. InitializeViewModel resolves it through ViewService.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [HideInInspector]
    public ViewBase _HeroAnim;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [HideInInspector]
    public System.Int64 _UserId;

    /// <summary>
    /// Bind checks these toggles. Setting one to false skips that binding completely, so its
    /// callbacks never fire from this view. All of them default to true.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("CurHero")]
    [HideInInspector]
    public Boolean _BindCurHero = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("HeroAnim")]
    [HideInInspector]
    public Boolean _BindHeroAnim = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("ListHeroEquip")]
    [HideInInspector]
    public Boolean _BindListHeroEquip = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("ListSkill")]
    [HideInInspector]
    public Boolean _BindListSkill = true;
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    public override Type ViewModelType {
        get {
            return typeof(FriendHeroScreenViewModel);
        }
    }
    public FriendHeroScreenViewModel FriendHeroScreen {
        get {
            // Casts ViewModelObject. An object of another type throws InvalidCastException, and
            // null stays null.
            return ((FriendHeroScreenViewModel)(ViewModelObject));
        }
    }
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        // The cast assumes the model matches ViewModelType. Any other model throws here.
        var typedModel = ((FriendHeroScreenViewModel)(model));

        typedModel.CurHero = this._CurHero;

        // If _HeroAnim is null, or its view model is not a HeroAnimationViewModel, HeroAnim is set
        // to null, because the as cast yields null instead of throwing.
        typedModel.HeroAnim = this._HeroAnim != null ? ViewService.FetchViewModel(this._HeroAnim) as HeroAnimationViewModel : null;

        typedModel.UserId = this._UserId;
    }
    public override void Bind() {
        // The base class bindings are set up before this type's own.
        base.Bind();
        if (_BindListHeroEquip)
        {
            // Each HeroEquipViewModel in ListHeroEquip gets a view from ListHeroEquipCreateView
            // under _ListHeroEquipParent. The Added and Removed hooks are passed along with it.
            this.BindToViewCollection<HeroEquipViewModel>(FriendHeroScreen.ListHeroEquip, this.ListHeroEquipCreateView, this.ListHeroEquipAdded, this.ListHeroEquipRemoved, _ListHeroEquipParent, _ListHeroEquipViewFirst);
        }

        if (_BindListSkill)
        {
            this.BindToViewCollection<SkillViewModel>(FriendHeroScreen.ListSkill, this.ListSkillCreateView, this.ListSkillAdded, this.ListSkillRemoved, _ListSkillParent, _ListSkillViewFirst);
        }

        if (_BindHeroAnim)
        {
            // Subscribes HeroAnimChanged to HeroAnimProperty and forwards _HeroAnimOnlyWhenChanged
            // to BindProperty.
            this.BindProperty(FriendHeroScreen.HeroAnimProperty, HeroAnimChanged, this._HeroAnimOnlyWhenChanged);
        }

        if (_BindCurHero)
        {
            this.BindProperty(FriendHeroScreen.CurHeroProperty, CurHeroChanged, this._CurHeroOnlyWhenChanged);
        }
    }
    /// <summary>
    /// Default factory used by the ListHeroEquip binding. It instantiates a view for the given item
    /// view model. Override it to build item views differently.
    /// </summary>
    public virtual ViewBase ListHeroEquipCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    /// <summary>
    /// Empty hooks run for views added to or removed from the equipment list. Subclasses fill them
    /// in.
    /// </summary>
    public virtual void ListHeroEquipAdded(ViewBase view) {
    }
    public virtual void ListHeroEquipRemoved(ViewBase view) {
    }
    public virtual ViewBase ListSkillCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    public virtual void ListSkillAdded(ViewBase view) {
    }
    public virtual void ListSkillRemoved(ViewBase view) {
    }
    /// <summary>
    /// Receives the new HeroAnim value, which may be null as described in InitializeViewModel.
    /// </summary>
    public virtual void HeroAnimChanged(HeroAnimationViewModel arg1) {
    }
    public virtual void CurHeroChanged(UserHero arg1) {
    }
    public virtual void ExecuteLoadAnim() {
        // Each call creates a fresh command whose Sender is the current view model and publishes
        // it with OnNext.
        FriendHeroScreen.LoadAnim.OnNext(new LoadAnimCommand{Sender = FriendHeroScreen});
    }
    public virtual void ExecuteLoadListHeroEquip() {
        FriendHeroScreen.LoadListHeroEquip.OnNext(new LoadListHeroEquipCommand{Sender = FriendHeroScreen});
    }
    public virtual void ExecuteOnStart() {
        FriendHeroScreen.OnStart.OnNext(new OnStartCommand{Sender = FriendHeroScreen});
    }
    public virtual void ExecuteLoadListSkill() {
        FriendHeroScreen.LoadListSkill.OnNext(new LoadListSkillCommand{Sender = FriendHeroScreen});
    }
}
