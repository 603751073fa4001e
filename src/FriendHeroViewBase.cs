/*
 * Connects a FriendHeroViewModel to a plain ViewBase. InitializeViewModel seeds the HeroAnim and
 * Hero properties from serialized fields. Bind then subscribes the overridable HeroAnimChanged and
 * HeroChanged callbacks, unless their toggle flags are off. ExecuteOnStart and ExecuteLoadHero
 * send new commands, with the view model as Sender, into its command streams.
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

public class FriendHeroViewBase : ViewBase
{
    /// <summary>
    /// Forwarded as the third BindProperty argument for HeroAnim. The Hero flag below is forwarded
    /// the same way.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("_HeroAnimonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("HeroAnim")]
    protected bool _HeroAnimOnlyWhenChanged;

    [UnityEngine.Serialization.FormerlySerializedAs("_HeroonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Hero")]
    protected bool _HeroOnlyWhenChanged;
    /// <summary>
    /// Holds a view whose view model becomes HeroAnim during InitializeViewModel.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public ViewBase _HeroAnim;


    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public UserHero _Hero;

    /// <summary>
    /// When false, Bind never subscribes HeroAnimChanged. Both toggles default to true.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("HeroAnim")]
    [UnityEngine.HideInInspector]
    public bool _BindHeroAnim = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("Hero")]
    [UnityEngine.HideInInspector]
    public bool _BindHero = true;
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    public override System.Type ViewModelType {
        get {
            return typeof(FriendHeroViewModel);
        }
    }
    public FriendHeroViewModel FriendHero {
        get {
            // Throws InvalidCastException if the bound view model is not a FriendHeroViewModel.
            return ((FriendHeroViewModel)(this.ViewModelObject));
        }
    }
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        var typedModel = ((FriendHeroViewModel)(model));
        // A null view reference, or a view model of another type, both leave HeroAnim null,
        // because of the conditional and the as cast.
        typedModel.HeroAnim = this._HeroAnim != null ? ViewService.FetchViewModel(this._HeroAnim) as HeroAnimationViewModel : null;

        typedModel.Hero = this._Hero;
    }
    public override void Bind() {
        // Bindings are added after the base class's.
        base.Bind();
        if (_BindHeroAnim)
        {
            this.BindProperty(FriendHero.HeroAnimProperty, HeroAnimChanged, this._HeroAnimOnlyWhenChanged);
        }

        if (_BindHero)
        {
            this.BindProperty(FriendHero.HeroProperty, HeroChanged, this._HeroOnlyWhenChanged);
        }
    }
    /// <summary>
    /// Empty hooks called by the property bindings with the new values.
    /// </summary>
    public virtual void HeroAnimChanged(HeroAnimationViewModel arg1) {
    }
    public virtual void HeroChanged(UserHero arg1) {
    }
    public virtual void ExecuteOnStart() {
        FriendHero.OnStart.OnNext(new OnStartCommand{Sender = FriendHero});
    }
    public virtual void ExecuteLoadHero() {
        // Builds a new LoadHeroCommand on every call.
        FriendHero.LoadHero.OnNext(new LoadHeroCommand{Sender = FriendHero});
    }
}
