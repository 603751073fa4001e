/*
 * Declares the reactive state and commands of the review home screen: P wrappers for scale, hero
 * visibility, selected index, motion and skin, three ModelCollection lists, and six command
 * signals that take no argument. Bind creates every signal, wrapper and collection, so the typed
 * accessors that read .Value work only after it has run. Each Execute method wraps a fresh command
 * object and pushes it through its signal with OnNext, leaving any reaction to whatever
 * subscribes. FillCommands and FillProperties then publish the same members, with their string
 * names, to the uFrame view-model metadata lists.
 */
using uFrame.MVVM.ViewModels;

public class ReviewHomeViewModelBase : ViewModel
{
    
    /// <summary>
    /// These backing fields stay null until Bind, or a matching setter, assigns them.
    /// </summary>
    private P<float> _ScaleProperty;
    
    private P<bool> _IsShowHeroesProperty;
    
    private P<int> _CurrentProperty;
    
    private P<ReviewMotionViewModel> _CurrentMotionProperty;
    
    private P<HeroSkinItemViewModel> _CurrentSkinProperty;
    
    /// <summary>
    /// Collections of child view models, created in Bind under the names Skins, Motions and Heroes.
    /// </summary>
    private ModelCollection<HeroSkinItemViewModel> _Skins;
    
    private ModelCollection<ReviewMotionViewModel> _Motions;
    
    private ModelCollection<HeroAnimationViewModel> _Heroes;
    
    /// <summary>
    /// One Signal per command, each carrying a command object with no argument.
    /// </summary>
    private Signal<ReloadReviewHomeCommand> _ReloadReviewHome;
    
    private Signal<ReviewToMonsterDetailCommand> _ReviewToMonsterDetail;
    
    private Signal<ReviewToCommonEffectCommand> _ReviewToCommonEffect;
    
    private Signal<ReviewSelectMonsterCommand> _ReviewSelectMonster;
    
    private Signal<ReviewToBattleCommand> _ReviewToBattle;
    
    private Signal<ReviewReloadSkinsCommand> _ReviewReloadSkins;
    
        public ReviewHomeViewModelBase(string id) : 
                base(id)
        {
        }
        
    /// <summary>
    /// the home scale
    /// </summary>
    public virtual P<float> ScaleProperty
    {
        get
        {
            return _ScaleProperty;
        }
        set
        {
            // This replaces the wrapper object itself, not its value, so code still holding the
            // old wrapper keeps observing that old object.
            _ScaleProperty = value;
        }
    }
    
        /// <summary>
        /// is show monsters
        /// </summary>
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
    
    /// <summary>
    /// This wrapper holds the index into Heroes that ReviewHomeViewModel.CurrentHero tests against
    /// Heroes.Count.
    /// </summary>
    public virtual P<int> CurrentProperty
    {
        get
        {
            return _CurrentProperty;
        }
        set
        {
            _CurrentProperty = value;
        }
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
        /// the home scale
        /// </summary>
    public virtual float Scale
    {
        get
        {
            // The read goes through the wrapper, so it throws NullReferenceException while
            // ScaleProperty is still null.
            return this.ScaleProperty.Value;
        }
        set
        {
            // The assignment goes through the wrapper's Value, so the change passes through the
            // reactive property rather than a plain field.
            this.ScaleProperty.Value = value;
        }
    }
    
        /// <summary>
        /// is show monsters
        /// </summary>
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
    
    /// <summary>
    /// This is a plain int accessor with no range check; CurrentHero does its own bounds test.
    /// </summary>
    public virtual int Current
    {
        get
        {
            return this.CurrentProperty.Value;
        }
        set
        {
            this.CurrentProperty.Value = value;
        }
    }
    
        /// <summary>
        /// current select monster Animation
        /// </summary>
    public virtual ReviewMotionViewModel CurrentMotion
    {
        get
        {
            return this.CurrentMotionProperty.Value;
        }
        set
        {
            this.CurrentMotionProperty.Value = value;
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
    /// This setter swaps the whole collection object, whereas Bind writes _Skins directly without
    /// going through it.
    /// </summary>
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
    
    /// <summary>
    /// This is the list that ReviewHomeViewModel.CurrentHero indexes with Current.
    /// </summary>
    public virtual ModelCollection<HeroAnimationViewModel> Heroes
    {
        get
        {
            return _Heroes;
        }
        set
        {
            _Heroes = value;
        }
    }
    
    /// <summary>
    /// reload home data
    /// </summary>
    public virtual Signal<ReloadReviewHomeCommand> ReloadReviewHome
    {
        get
        {
            return _ReloadReviewHome;
        }
        set
        {
            _ReloadReviewHome = value;
        }
    }
    
    /// <summary>
    /// to monster detail view
    /// </summary>
    public virtual Signal<ReviewToMonsterDetailCommand> ReviewToMonsterDetail
    {
        get
        {
            return _ReviewToMonsterDetail;
        }
        set
        {
            _ReviewToMonsterDetail = value;
        }
    }
    
    public virtual Signal<ReviewToCommonEffectCommand> ReviewToCommonEffect
    {
        get
        {
            return _ReviewToCommonEffect;
        }
        set
        {
            _ReviewToCommonEffect = value;
        }
    }
    
    public virtual Signal<ReviewSelectMonsterCommand> ReviewSelectMonster
    {
        get
        {
            return _ReviewSelectMonster;
        }
        set
        {
            _ReviewSelectMonster = value;
        }
    }
    
    /// <summary>
    /// turn to battle
    /// </summary>
    public virtual Signal<ReviewToBattleCommand> ReviewToBattle
    {
        get
        {
            return _ReviewToBattle;
        }
        set
        {
            _ReviewToBattle = value;
        }
    }
    
    /// <summary>
    /// reload monster skins
    /// </summary>
    public virtual Signal<ReviewReloadSkinsCommand> ReviewReloadSkins
    {
        get
        {
            return _ReviewReloadSkins;
        }
        set
        {
            _ReviewReloadSkins = value;
        }
    }
    
        public override void Bind()
        {
            base.Bind();
            // Signals are assigned through their virtual setters, so an override of a signal
            // property sees the new instance; the wrappers and collections below go straight into
            // their fields.
            this.ReloadReviewHome = new Signal<ReloadReviewHomeCommand>(this);
            this.ReviewToMonsterDetail = new Signal<ReviewToMonsterDetailCommand>(this);
            this.ReviewToCommonEffect = new Signal<ReviewToCommonEffectCommand>(this);
            this.ReviewSelectMonster = new Signal<ReviewSelectMonsterCommand>(this);
            this.ReviewToBattle = new Signal<ReviewToBattleCommand>(this);
            this.ReviewReloadSkins = new Signal<ReviewReloadSkinsCommand>(this);
            // The name string given to each P matches its plain accessor, for example "Scale" for
            // Scale.
            this._ScaleProperty = new P<float>(this, "Scale");
            this._IsShowHeroesProperty = new P<bool>(this, "IsShowHeroes");
            this._CurrentProperty = new P<int>(this, "Current");
            this._CurrentMotionProperty = new P<ReviewMotionViewModel>(this, "CurrentMotion");
            this._CurrentSkinProperty = new P<HeroSkinItemViewModel>(this, "CurrentSkin");
            // Calling Bind again replaces each collection with a new instance, so earlier contents
            // are no longer reachable through these fields.
            this._Skins = new ModelCollection<HeroSkinItemViewModel>(this, "Skins");
            this._Motions = new ModelCollection<ReviewMotionViewModel>(this, "Motions");
            this._Heroes = new ModelCollection<HeroAnimationViewModel>(this, "Heroes");
        }
        
        /// <summary>
        /// reload home data
        /// </summary>
        public virtual void ExecuteReloadReviewHome()
        {
            // Each call sends a distinct command object, so no two executions share one.
            this.ReloadReviewHome.OnNext(new ReloadReviewHomeCommand());
        }
        
        /// <summary>
        /// to monster detail view
        /// </summary>
        public virtual void ExecuteReviewToMonsterDetail()
        {
            this.ReviewToMonsterDetail.OnNext(new ReviewToMonsterDetailCommand());
        }
        
        public virtual void ExecuteReviewToCommonEffect()
        {
            this.ReviewToCommonEffect.OnNext(new ReviewToCommonEffectCommand());
        }
        
        public virtual void ExecuteReviewSelectMonster()
        {
            this.ReviewSelectMonster.OnNext(new ReviewSelectMonsterCommand());
        }
        
        /// <summary>
        /// turn to battle
        /// </summary>
        public virtual void ExecuteReviewToBattle()
        {
            this.ReviewToBattle.OnNext(new ReviewToBattleCommand());
        }
        
        /// <summary>
        /// reload monster skins
        /// </summary>
        public virtual void ExecuteReviewReloadSkins()
        {
            // Like every Execute method here, this needs Bind to have created the signal, because
            // OnNext is called on the property's value.
            this.ReviewReloadSkins.OnNext(new ReviewReloadSkinsCommand());
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            // Inherited commands are added first, so this type's six entries follow them in the
            // list.
            base.FillCommands(list);
            // ParameterType typeof(void) marks a command that takes no argument, and all six here
            // are of that kind.
            list.Add(new ViewModelCommandInfo("ReloadReviewHome", this.ReloadReviewHome) { ParameterType= typeof(void)});
            list.Add(new ViewModelCommandInfo("ReviewToMonsterDetail", this.ReviewToMonsterDetail) { ParameterType= typeof(void)});
            list.Add(new ViewModelCommandInfo("ReviewToCommonEffect", this.ReviewToCommonEffect) { ParameterType= typeof(void)});
            list.Add(new ViewModelCommandInfo("ReviewSelectMonster", this.ReviewSelectMonster) { ParameterType= typeof(void)});
            list.Add(new ViewModelCommandInfo("ReviewToBattle", this.ReviewToBattle) { ParameterType= typeof(void)});
            list.Add(new ViewModelCommandInfo("ReviewReloadSkins", this.ReviewReloadSkins) { ParameterType= typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            // Each entry passes the backing field directly, so this must run after Bind or the
            // list receives null members.
            base.FillProperties(list);
            // The first flag is false for the float, bool and int wrappers and true for the
            // view-model typed ones. The second flag is true only for the three collections, and
            // the last two flags are false throughout.
            list.Add(new ViewModelPropertyInfo(this._ScaleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsShowHeroesProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CurrentProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CurrentMotionProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CurrentSkinProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._Skins, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(this._Motions, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(this._Heroes, true, true, false, false));
        }
}
