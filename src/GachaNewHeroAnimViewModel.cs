/*
 * Holds the state behind a single new-hero reveal: eight observable properties describing the hero
 * and two parameterless signals. Bind must run before any use, because it creates every P<T> and
 * Signal object; until then the backing fields are null and value accessors such as Title throw
 * when they read .Value. Each Execute method pushes a new command object through its signal, and
 * FillCommands and FillProperties register the same signals and properties with uFrame under
 * string names. The subclass adds two plain fields that sit outside this observable machinery.
 */
using System.Collections.Generic;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Each piece of state lives in a P&lt;T&gt; or Signal field. A wrapper property exposes the object
/// itself, and for P&lt;T&gt; fields a second property exposes its current value.
/// </summary>
public class GachaNewHeroAnimViewModelBase : ViewModel {
    
    private P<string> _TitleProperty;
    
    private P<bool> _SkipEffectProperty;
    
    private P<HeroAnimationViewModel> _HeroAnimationProperty;
    
    private P<bool> _IsNewProperty;
    
    private P<long> _CharacterIdProperty;
    
    private P<string> _NameProperty;
    
    private P<string> _DescriptionProperty;
    
    private P<RarityType> _RarityProperty;
    
    private Signal<ShowNewHeroDoneCommand> _ShowNewHeroDone;
    
    private Signal<LoadNewHeroAnimDoneCommand> _LoadNewHeroAnimDone;
    public GachaNewHeroAnimViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Setting this replaces the whole P&lt;string&gt; object rather than its value. Anything
    /// already subscribed to the old object keeps watching it and will not see later changes made
    /// through Title; the same applies to every wrapper setter here.
    /// </summary>
    public virtual P<string> TitleProperty {
        get {
            return _TitleProperty;
        }
        set {
            _TitleProperty = value;
        }
    }
    
    public virtual P<bool> SkipEffectProperty {
        get {
            return _SkipEffectProperty;
        }
        set {
            _SkipEffectProperty = value;
        }
    }
    
    public virtual P<HeroAnimationViewModel> HeroAnimationProperty {
        get {
            return _HeroAnimationProperty;
        }
        set {
            _HeroAnimationProperty = value;
        }
    }
    
    public virtual P<bool> IsNewProperty {
        get {
            return _IsNewProperty;
        }
        set {
            _IsNewProperty = value;
        }
    }
    
    public virtual P<long> CharacterIdProperty {
        get {
            return _CharacterIdProperty;
        }
        set {
            _CharacterIdProperty = value;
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
    
    public virtual P<string> DescriptionProperty {
        get {
            return _DescriptionProperty;
        }
        set {
            _DescriptionProperty = value;
        }
    }
    
    public virtual P<RarityType> RarityProperty {
        get {
            return _RarityProperty;
        }
        set {
            _RarityProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes go through TitleProperty.Value, so this throws a NullReferenceException if
    /// Bind has not yet created the wrapper. The same holds for every value accessor below.
    /// </summary>
    public virtual string Title {
        get {
            return this.TitleProperty.Value;
        }
        set {
            this.TitleProperty.Value = value;
        }
    }
    
    public virtual bool SkipEffect {
        get {
            return this.SkipEffectProperty.Value;
        }
        set {
            this.SkipEffectProperty.Value = value;
        }
    }
    
    public virtual HeroAnimationViewModel HeroAnimation {
        get {
            return this.HeroAnimationProperty.Value;
        }
        set {
            this.HeroAnimationProperty.Value = value;
        }
    }
    
    public virtual bool IsNew {
        get {
            return this.IsNewProperty.Value;
        }
        set {
            this.IsNewProperty.Value = value;
        }
    }
    
    public virtual long CharacterId {
        get {
            return this.CharacterIdProperty.Value;
        }
        set {
            this.CharacterIdProperty.Value = value;
        }
    }
    
    public virtual string Name {
        get {
            return this.NameProperty.Value;
        }
        set {
            this.NameProperty.Value = value;
        }
    }
    
    public virtual string Description {
        get {
            return this.DescriptionProperty.Value;
        }
        set {
            this.DescriptionProperty.Value = value;
        }
    }
    
    public virtual RarityType Rarity {
        get {
            return this.RarityProperty.Value;
        }
        set {
            this.RarityProperty.Value = value;
        }
    }
    
    public virtual Signal<ShowNewHeroDoneCommand> ShowNewHeroDone {
        get {
            return _ShowNewHeroDone;
        }
        set {
            _ShowNewHeroDone = value;
        }
    }
    
    public virtual Signal<LoadNewHeroAnimDoneCommand> LoadNewHeroAnimDone {
        get {
            return _LoadNewHeroAnimDone;
        }
        set {
            _LoadNewHeroAnimDone = value;
        }
    }
    
    /// <summary>
    /// base.Bind runs first, then each signal and property object is created. The string given to
    /// each P&lt;T&gt; is the name it is known by, e.g. "Title" for _TitleProperty. Calling Bind
    /// again would replace every object and leave existing subscriptions on the discarded ones.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.ShowNewHeroDone = new Signal<ShowNewHeroDoneCommand>(this);
        this.LoadNewHeroAnimDone = new Signal<LoadNewHeroAnimDoneCommand>(this);
        _TitleProperty = new P<string>(this, "Title");
        _SkipEffectProperty = new P<bool>(this, "SkipEffect");
        _HeroAnimationProperty = new P<HeroAnimationViewModel>(this, "HeroAnimation");
        _IsNewProperty = new P<bool>(this, "IsNew");
        _CharacterIdProperty = new P<long>(this, "CharacterId");
        _NameProperty = new P<string>(this, "Name");
        _DescriptionProperty = new P<string>(this, "Description");
        _RarityProperty = new P<RarityType>(this, "Rarity");
    }
    
    /// <summary>
    /// A new, empty ShowNewHeroDoneCommand is created on every call and passed to OnNext, so each
    /// call delivers one command to each subscriber.
    /// </summary>
    public virtual void ExecuteShowNewHeroDone() {
        this.ShowNewHeroDone.OnNext(new ShowNewHeroDoneCommand());
    }
    
    public virtual void ExecuteLoadNewHeroAnimDone() {
        this.LoadNewHeroAnimDone.OnNext(new LoadNewHeroAnimDoneCommand());
    }
    
    /// <summary>
    /// ParameterType typeof(void) registers both commands as taking no argument, which matches the
    /// parameterless Execute methods.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ShowNewHeroDone", this.ShowNewHeroDone) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadNewHeroAnimDone", this.LoadNewHeroAnimDone) {
                    ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Only two entries set a flag. HeroAnimation sets the second, since its value is itself a view
    /// model, and Rarity, typed RarityType, sets the fourth.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_TitleProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SkipEffectProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HeroAnimationProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsNewProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CharacterIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DescriptionProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_RarityProperty, false, false, true, false));
    }
}

public class GachaNewHeroAnimViewModel : GachaNewHeroAnimViewModelBase {
    
    /// <summary>
    /// IdChar2D and UserHeroReward are plain fields, not P&lt;T&gt; wrappers. They are therefore
    /// absent from FillProperties, and assigning them raises no change notification.
    /// </summary>
    public long IdChar2D;
    
    public UserHero UserHeroReward;
    public GachaNewHeroAnimViewModel(string id) : 
            base(id) {
    }
}
