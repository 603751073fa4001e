/*
 * Declares the reactive state and commands of the monster detail screen: the shown Hero, the
 * selected motion and skin, scale and motion-scale values, visibility and looping flags, plus the
 * BuffEffects, Skins and Motions collections. Seven signals carry its commands. Five send empty
 * command objects, while DetailChangeMonster carries a UserHero and CreateEffect a
 * GameResourceViewModel in the command's Argument. Bind must run before any typed accessor,
 * Execute method or Fill method touches these members, because every wrapper, collection and
 * signal is created there. FillCommands and FillProperties then expose the members by name and
 * kind to the uFrame view-model metadata.
 */
using uFrame.MVVM.ViewModels;

public class ReviewMonsterDetailViewModelBase : ViewModel
{
    
    /// <summary>
    /// These backing fields are null until Bind, or a matching setter, assigns them.
    /// </summary>
    private P<ReviewMotionViewModel> _CurrentMotionProperty;
    
    /// <summary>
    /// MotionScale and Scale are separate float wrappers, and nothing here links one value to the
    /// other.
    /// </summary>
    private P<float> _MotionScaleProperty;
    
    private P<bool> _IsShowHeroesProperty;
    
    private P<bool> _IsLoopMotionProperty;
    
    private P<HeroAnimationViewModel> _HeroProperty;
    
    private P<float> _ScaleProperty;
    
    private P<HeroSkinItemViewModel> _CurrentSkinProperty;
    
    /// <summary>
    /// BuffEffects holds GameResourceViewModel items, the same type that ExecuteCreateEffect sends
    /// as its argument.
    /// </summary>
    private ModelCollection<GameResourceViewModel> _BuffEffects;
    
    private ModelCollection<HeroSkinItemViewModel> _Skins;
    
    private ModelCollection<ReviewMotionViewModel> _Motions;
    
    private Signal<ReloadReviewMonsterDetailCommand> _ReloadReviewMonsterDetail;
    
    private Signal<DetailChangeMonsterCommand> _DetailChangeMonster;
    
    private Signal<DetailBackHomeCommand> _DetailBackHome;
    
    private Signal<DetailSelectMonsterCommand> _DetailSelectMonster;
    
    private Signal<DetailToBattleCommand> _DetailToBattle;
    
    private Signal<DetailReloadSkinsCommand> _DetailReloadSkins;
    
    private Signal<CreateEffectCommand> _CreateEffect;
    
        public ReviewMonsterDetailViewModelBase(string id) : 
                base(id)
        {
        }
        
        /// <summary>
        /// current select monster Animation
        /// </summary>
    public virtual P<ReviewMotionViewModel> CurrentMotionProperty
    {
        get
        {
            return _CurrentMotionProperty;
        }
        set
        {
            _CurrentMotionProperty = value;
        }
    }
    
    /// <summary>
    /// This wrapper sits behind MotionScale and is registered as a plain value property, not a
    /// view-model one.
    /// </summary>
    public virtual P<float> MotionScaleProperty
    {
        get
        {
            return _MotionScaleProperty;
        }
        set
        {
            _MotionScaleProperty = value;
        }
    }
    
    public virtual P<bool> IsShowHeroesProperty
    {
        get
        {
            return _IsShowHeroesProperty;
        }
        set
        {
            _IsShowHeroesProperty = value;
        }
    }
    
    public virtual P<bool> IsLoopMotionProperty
    {
        get
        {
            return _IsLoopMotionProperty;
        }
        set
        {
            _IsLoopMotionProperty = value;
        }
    }
    
        /// <summary>
        /// the detail show hero
        /// </summary>
    public virtual P<HeroAnimationViewModel> HeroProperty
    {
        get
        {
            return _HeroProperty;
        }
        set
        {
            // Replacing the wrapper leaves any code that captured the old one observing that old
            // object.
            _HeroProperty = value;
        }
    }
    
        /// <summary>
        /// monster scale
        /// </summary>
    public virtual P<float> ScaleProperty
    {
        get
        {
            return _ScaleProperty;
        }
        set
        {
            _ScaleProperty = value;
        }
    }
    
        /// <summary>
        /// current select monster skin
        /// </summary>
    public virtual P<HeroSkinItemViewModel> CurrentSkinProperty
    {
        get
        {
            return _CurrentSkinProperty;
        }
        set
        {
            _CurrentSkinProperty = value;
        }
    }
    
        /// <summary>
        /// current select monster Animation
        /// </summary>
    public virtual ReviewMotionViewModel CurrentMotion
    {
        get
        {
            // The read goes through the wrapper, so it fails with NullReferenceException while
            // CurrentMotionProperty is still null.
            return this.CurrentMotionProperty.Value;
        }
        set
        {
            this.CurrentMotionProperty.Value = value;
        }
    }
    
    public virtual float MotionScale
    {
        get
        {
            return this.MotionScaleProperty.Value;
        }
        set
        {
            this.MotionScaleProperty.Value = value;
        }
    }
    
    public virtual bool IsShowHeroes
    {
        get
        {
            return this.IsShowHeroesProperty.Value;
        }
        set
        {
            this.IsShowHeroesProperty.Value = value;
        }
    }
    
    public virtual bool IsLoopMotion
    {
        get
        {
            return this.IsLoopMotionProperty.Value;
        }
        set
        {
            this.IsLoopMotionProperty.Value = value;
        }
    }
    
        /// <summary>
        /// the detail show hero
        /// </summary>
    public virtual HeroAnimationViewModel Hero
    {
        // Hero holds a HeroAnimationViewModel, the same type as the entries of the home screen's
        // Heroes collection.
        get
        {
            return this.HeroProperty.Value;
        }
        set
        {
            this.HeroProperty.Value = value;
        }
    }
    
        /// <summary>
        /// monster scale
        /// </summary>
    public virtual float Scale
    {
        get
        {
            return this.ScaleProperty.Value;
        }
        set
        {
            this.ScaleProperty.Value = value;
        }
    }
    
        /// <summary>
        /// current select monster skin
        /// </summary>
    public virtual HeroSkinItemViewModel CurrentSkin
    {
        get
        {
            return this.CurrentSkinProperty.Value;
        }
        set
        {
            this.CurrentSkinProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This setter swaps the whole collection, while Bind bypasses it and writes _BuffEffects
    /// directly.
    /// </summary>
    public virtual ModelCollection<GameResourceViewModel> BuffEffects
    {
        get
        {
            return _BuffEffects;
        }
        set
        {
            _BuffEffects = value;
        }
    }
    
    public virtual ModelCollection<HeroSkinItemViewModel> Skins
    {
        get
        {
            return _Skins;
        }
        set
        {
            _Skins = value;
        }
    }
    
    public virtual ModelCollection<ReviewMotionViewModel> Motions
    {
        get
        {
            return _Motions;
        }
        set
        {
            _Motions = value;
        }
    }
    
    public virtual Signal<ReloadReviewMonsterDetailCommand> ReloadReviewMonsterDetail
    {
        get
        {
            return _ReloadReviewMonsterDetail;
        }
        set
        {
            _ReloadReviewMonsterDetail = value;
        }
    }
    
    public virtual Signal<DetailChangeMonsterCommand> DetailChangeMonster
    {
        get
        {
            return _DetailChangeMonster;
        }
        set
        {
            _DetailChangeMonster = value;
        }
    }
    
    public virtual Signal<DetailBackHomeCommand> DetailBackHome
    {
        get
        {
            return _DetailBackHome;
        }
        set
        {
            _DetailBackHome = value;
        }
    }
    
    public virtual Signal<DetailSelectMonsterCommand> DetailSelectMonster
    {
        get
        {
            return _DetailSelectMonster;
        }
        set
        {
            _DetailSelectMonster = value;
        }
    }
    
    /// <summary>
    /// turn to battle
    /// </summary>
    public virtual Signal<DetailToBattleCommand> DetailToBattle
    {
        get
        {
            return _DetailToBattle;
        }
        set
        {
            _DetailToBattle = value;
        }
    }
    
    /// <summary>
    /// reload monster skins
    /// </summary>
    public virtual Signal<DetailReloadSkinsCommand> DetailReloadSkins
    {
        get
        {
            return _DetailReloadSkins;
        }
        set
        {
            _DetailReloadSkins = value;
        }
    }
    
    public virtual Signal<CreateEffectCommand> CreateEffect
    {
        get
        {
            return _CreateEffect;
        }
        set
        {
            _CreateEffect = value;
        }
    }
    
        public override void Bind()
        {
            // The inherited setup runs before this type creates its own members.
            base.Bind();
            // Signals are assigned through their virtual setters, while the wrappers and
            // collections from _CurrentMotionProperty onward go straight into their fields.
            this.ReloadReviewMonsterDetail = new Signal<ReloadReviewMonsterDetailCommand>(this);
            this.DetailChangeMonster = new Signal<DetailChangeMonsterCommand>(this);
            this.DetailBackHome = new Signal<DetailBackHomeCommand>(this);
            this.DetailSelectMonster = new Signal<DetailSelectMonsterCommand>(this);
            this.DetailToBattle = new Signal<DetailToBattleCommand>(this);
            this.DetailReloadSkins = new Signal<DetailReloadSkinsCommand>(this);
            this.CreateEffect = new Signal<CreateEffectCommand>(this);
            // Each wrapper's name string matches its plain accessor, for example "MotionScale" for
            // MotionScale.
            this._CurrentMotionProperty = new P<ReviewMotionViewModel>(this, "CurrentMotion");
            this._MotionScaleProperty = new P<float>(this, "MotionScale");
            this._IsShowHeroesProperty = new P<bool>(this, "IsShowHeroes");
            this._IsLoopMotionProperty = new P<bool>(this, "IsLoopMotion");
            this._HeroProperty = new P<HeroAnimationViewModel>(this, "Hero");
            this._ScaleProperty = new P<float>(this, "Scale");
            this._CurrentSkinProperty = new P<HeroSkinItemViewModel>(this, "CurrentSkin");
            // A repeated Bind call assigns fresh collection instances, so items added earlier are
            // no longer reachable through these fields.
            this._BuffEffects = new ModelCollection<GameResourceViewModel>(this, "BuffEffects");
            this._Skins = new ModelCollection<HeroSkinItemViewModel>(this, "Skins");
            this._Motions = new ModelCollection<ReviewMotionViewModel>(this, "Motions");
        }
        
        public virtual void ExecuteReloadReviewMonsterDetail()
        {
            // This sends a new command with no argument; any reaction lives in the subscribers to
            // the signal.
            this.ReloadReviewMonsterDetail.OnNext(new ReloadReviewMonsterDetailCommand());
        }
        
        public virtual void ExecuteDetailChangeMonster(UserHero argument)
        {
            // The caller's UserHero goes into Argument without any check, so a null argument
            // reaches subscribers as null.
            this.DetailChangeMonster.OnNext(new DetailChangeMonsterCommand() { Argument = argument});
        }
        
        public virtual void ExecuteDetailBackHome()
        {
            this.DetailBackHome.OnNext(new DetailBackHomeCommand());
        }
        
        public virtual void ExecuteDetailSelectMonster()
        {
            this.DetailSelectMonster.OnNext(new DetailSelectMonsterCommand());
        }
        
        /// <summary>
        /// turn to battle
        /// </summary>
        public virtual void ExecuteDetailToBattle()
        {
            this.DetailToBattle.OnNext(new DetailToBattleCommand());
        }
        
        /// <summary>
        /// reload monster skins
        /// </summary>
        public virtual void ExecuteDetailReloadSkins()
        {
            this.DetailReloadSkins.OnNext(new DetailReloadSkinsCommand());
        }
        
        public virtual void ExecuteCreateEffect(GameResourceViewModel argument)
        {
            // The given GameResourceViewModel is wrapped the same way, and nothing here adds it to
            // BuffEffects.
            this.CreateEffect.OnNext(new CreateEffectCommand() { Argument = argument});
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            // Base entries come first, and this type appends its seven after them.
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ReloadReviewMonsterDetail", this.ReloadReviewMonsterDetail) { ParameterType= typeof(void)});
            // ParameterType names the argument type: UserHero here, GameResourceViewModel for
            // CreateEffect and typeof(void) for the rest, matching what each Execute method puts
            // into Argument.
            list.Add(new ViewModelCommandInfo("DetailChangeMonster", this.DetailChangeMonster) { ParameterType= typeof(UserHero)});
            list.Add(new ViewModelCommandInfo("DetailBackHome", this.DetailBackHome) { ParameterType= typeof(void)});
            list.Add(new ViewModelCommandInfo("DetailSelectMonster", this.DetailSelectMonster) { ParameterType= typeof(void)});
            list.Add(new ViewModelCommandInfo("DetailToBattle", this.DetailToBattle) { ParameterType= typeof(void)});
            list.Add(new ViewModelCommandInfo("DetailReloadSkins", this.DetailReloadSkins) { ParameterType= typeof(void)});
            list.Add(new ViewModelCommandInfo("CreateEffect", this.CreateEffect) { ParameterType= typeof(GameResourceViewModel)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            // The fields are registered rather than the virtual properties, so this needs Bind to
            // have run first.
            base.FillProperties(list);
            // The second flag is true for the view-model typed wrappers and the collections and
            // false for the float and bool values. The third flag is true only for the three
            // collections.
            list.Add(new ViewModelPropertyInfo(this._CurrentMotionProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MotionScaleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsShowHeroesProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsLoopMotionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._HeroProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ScaleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CurrentSkinProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._BuffEffects, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(this._Skins, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(this._Motions, true, true, false, false));
        }
}
