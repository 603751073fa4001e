/*
 * Bindable state for a single friend hero: a UserHero, a hero animation view model, and two
 * parameterless command signals, OnStart and LoadHero. Bind creates every wrapper and signal, so
 * it must precede any accessor, Execute or Fill call. Execute methods push a new command on the
 * matching signal, and the Fill methods expose the same objects to the ViewModel base by name.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using System.Collections.Generic;

public class FriendHeroViewModelBase : ViewModel {
    private P<HeroAnimationViewModel> _HeroAnimProperty;

    private P<UserHero> _HeroProperty;

    private Signal<OnStartCommand> _OnStart;

    private Signal<LoadHeroCommand> _LoadHero;

    public FriendHeroViewModelBase(string id) : 
            base(id) {
    }

    public virtual P<HeroAnimationViewModel> HeroAnimProperty {
        get {
            return this._HeroAnimProperty;
        }
        set {
            this._HeroAnimProperty = value;
        }
    }

    public virtual P<UserHero> HeroProperty {
        get {
            return this._HeroProperty;
        }
        set {
            this._HeroProperty = value;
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

    /// <summary>
    /// Delegates to HeroProperty.Value; the wrapper is named "Hero" in Bind, matching this
    /// accessor.
    /// </summary>
    public virtual UserHero Hero {
        get {
            return this.HeroProperty.Value;
        }
        set {
            this.HeroProperty.Value = value;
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

    public virtual Signal<LoadHeroCommand> LoadHero {
        get {
            return this._LoadHero;
        }
        set {
            this._LoadHero = value;
        }
    }

    /// <summary>
    /// Signals are created before the property wrappers, and the names passed to each P match the
    /// Hero and HeroAnim accessors.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.OnStart = new Signal<OnStartCommand>(this);
        this.LoadHero = new Signal<LoadHeroCommand>(this);
        this._HeroAnimProperty = new P<HeroAnimationViewModel>(this, "HeroAnim");
        this._HeroProperty = new P<UserHero>(this, "Hero");
    }

    public virtual void ExecuteOnStart() {
        this.OnStart.OnNext(new OnStartCommand());
    }

    /// <summary>
    /// Each call allocates a new LoadHeroCommand and emits it through OnNext to the LoadHero
    /// signal's subscribers.
    /// </summary>
    public virtual void ExecuteLoadHero() {
        this.LoadHero.OnNext(new LoadHeroCommand());
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnStart", this.OnStart) {
                    ParameterType = typeof(void)
                });
        list.Add(new ViewModelCommandInfo("LoadHero", this.LoadHero) {
                    ParameterType = typeof(void)
                });
    }

    /// <summary>
    /// HeroAnim is registered with the first flag true and Hero with all flags false, the same
    /// split the screen view model uses for its animation and hero.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._HeroAnimProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._HeroProperty, false, false, false, false));
    }
}
