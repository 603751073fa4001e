/*
 * Holds the bindable state of a friend-hero screen: the current hero, a hero animation view model,
 * a user id, and collections of equipment and skill view models, plus four parameterless command
 * signals. Every wrapper, collection and signal starts null and is created only in Bind, so Bind
 * must run before any typed accessor, Execute method or Fill method is used. Each Execute method
 * publishes a new command instance on its signal and leaves the work to the signal's subscribers.
 * FillCommands and FillProperties report those same objects to the ViewModel base so bindings can
 * find them by name.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Extends HeroBoxContainerViewModel, so base.Bind and the base Fill methods set up and report that
/// class's members before these.
/// </summary>
public class FriendHeroScreenViewModelBase : HeroBoxContainerViewModel {
    private P<UserHero> _CurHeroProperty;

    private P<HeroAnimationViewModel> _HeroAnimProperty;

    private P<long> _UserIdProperty;

    /// <summary>
    /// Collections are created in Bind and replaced only through their setters; their getters never
    /// create one.
    /// </summary>
    private ModelCollection<HeroEquipViewModel> _ListHeroEquip;

    private ModelCollection<SkillViewModel> _ListSkill;

    /// <summary>
    /// Signals are the channels the Execute methods publish on and stay null until Bind.
    /// </summary>
    private Signal<LoadAnimCommand> _LoadAnim;

    private Signal<LoadListHeroEquipCommand> _LoadListHeroEquip;

    private Signal<OnStartCommand> _OnStart;

    private Signal<LoadListSkillCommand> _LoadListSkill;

    public FriendHeroScreenViewModelBase(string id) : 
            base(id) {
    }

    public virtual P<UserHero> CurHeroProperty {
        get {
            return this._CurHeroProperty;
        }
        set {
            this._CurHeroProperty = value;
        }
    }

    public virtual P<HeroAnimationViewModel> HeroAnimProperty {
        get {
            return this._HeroAnimProperty;
        }
        set {
            this._HeroAnimProperty = value;
        }
    }

    public virtual P<long> UserIdProperty {
        get {
            return this._UserIdProperty;
        }
        set {
            this._UserIdProperty = value;
        }
    }

    /// <summary>
    /// Reads and writes go through CurHeroProperty.Value, so a change passes through the observable
    /// wrapper; use before Bind dereferences a null wrapper.
    /// </summary>
    public virtual UserHero CurHero {
        get {
            return this.CurHeroProperty.Value;
        }
        set {
            this.CurHeroProperty.Value = value;
        }
    }

    public virtual HeroAnimationViewModel HeroAnim {
        get {
            return this.HeroAnimProperty.Value;
        }
        set {
            this.HeroAnimProperty.Value = value;
        }
    }

    public virtual long UserId {
        get {
            return this.UserIdProperty.Value;
        }
        set {
            this.UserIdProperty.Value = value;
        }
    }

    public virtual ModelCollection<HeroEquipViewModel> ListHeroEquip {
        get {
            return this._ListHeroEquip;
        }
        set {
            this._ListHeroEquip = value;
        }
    }

    public virtual ModelCollection<SkillViewModel> ListSkill {
        get {
            return this._ListSkill;
        }
        set {
            this._ListSkill = value;
        }
    }

    public virtual Signal<LoadAnimCommand> LoadAnim {
        get {
            return this._LoadAnim;
        }
        set {
            this._LoadAnim = value;
        }
    }

    public virtual Signal<LoadListHeroEquipCommand> LoadListHeroEquip {
        get {
            return this._LoadListHeroEquip;
        }
        set {
            this._LoadListHeroEquip = value;
        }
    }

    public virtual Signal<OnStartCommand> OnStart {
        get {
            return this._OnStart;
        }
        set {
            this._OnStart = value;
        }
    }

    public virtual Signal<LoadListSkillCommand> LoadListSkill {
        get {
            return this._LoadListSkill;
        }
        set {
            this._LoadListSkill = value;
        }
    }

    /// <summary>
    /// base.Bind runs first so the inherited members exist, then signals are created before the
    /// property wrappers and collections. Each is owned by this view model and named after its
    /// plain accessor, for example "CurHero" rather than "CurHeroProperty".
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.LoadAnim = new Signal<LoadAnimCommand>(this);
        this.LoadListHeroEquip = new Signal<LoadListHeroEquipCommand>(this);
        this.OnStart = new Signal<OnStartCommand>(this);
        this.LoadListSkill = new Signal<LoadListSkillCommand>(this);
        this._CurHeroProperty = new P<UserHero>(this, "CurHero");
        this._HeroAnimProperty = new P<HeroAnimationViewModel>(this, "HeroAnim");
        this._UserIdProperty = new P<long>(this, "UserId");
        this._ListHeroEquip = new ModelCollection<HeroEquipViewModel>(this, "ListHeroEquip");
        this._ListSkill = new ModelCollection<SkillViewModel>(this, "ListSkill");
    }

    /// <summary>
    /// Creates a fresh LoadAnimCommand on every call and pushes it with OnNext; throws if Bind has
    /// not yet created LoadAnim.
    /// </summary>
    public virtual void ExecuteLoadAnim() {
        this.LoadAnim.OnNext(new LoadAnimCommand());
    }

    public virtual void ExecuteLoadListHeroEquip() {
        this.LoadListHeroEquip.OnNext(new LoadListHeroEquipCommand());
    }

    public virtual void ExecuteOnStart() {
        this.OnStart.OnNext(new OnStartCommand());
    }

    public virtual void ExecuteLoadListSkill() {
        this.LoadListSkill.OnNext(new LoadListSkillCommand());
    }

    /// <summary>
    /// Registers the four signals under their command names with ParameterType void, matching the
    /// parameterless Execute methods, in the same order Bind creates them.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadAnim", this.LoadAnim) {
                    ParameterType = typeof(void)
                });
        list.Add(new ViewModelCommandInfo("LoadListHeroEquip", this.LoadListHeroEquip) {
                    ParameterType = typeof(void)
                });
        list.Add(new ViewModelCommandInfo("OnStart", this.OnStart) {
                    ParameterType = typeof(void)
                });
        list.Add(new ViewModelCommandInfo("LoadListSkill", this.LoadListSkill) {
                    ParameterType = typeof(void)
                });
    }

    /// <summary>
    /// The first flag is true for HeroAnim and both collections, and the second only for the two
    /// collections, while CurHero and UserId pass all four flags false.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._CurHeroProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._HeroAnimProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._UserIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._ListHeroEquip, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(this._ListSkill, true, true, false, false));
    }
}
