/*
 * Connects a battle review screen's view model to Unity scene objects. InitializeViewModel copies
 * serialized inspector values into the ReviewBattleViewModel. Bind then subscribes to that model's
 * properties, collections and commands, and a per-group toggle flag switches each subscription on
 * or off. Property changes, collection additions and removals, and executed commands reach virtual
 * handlers; these are empty here, and the collection view factories just instantiate a view, so
 * subclasses add behaviour by overriding them. The Execute methods work the other way: each pushes
 * a new command into the matching command stream, with the view model as its Sender. Bind reads
 * ReviewBattle, so ViewModelObject must already hold a ReviewBattleViewModel when it runs.
 */
using System;
using uFrame.MVVM.Attributes;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;
using UnityEngine.Serialization;


	public partial class ReviewBattleViewBase : ViewBase {
		
    	#region Serialized Properties
    
        /// <summary>
        /// View reference whose view model becomes the initial CurrentFormation; if this is left
        /// null, CurrentFormation starts as null.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public ViewBase _CurrentFormation;
        
        /// <summary>
        /// View reference for the initial CurrentFrontground, resolved the same way as
        /// _CurrentFormation.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public ViewBase _CurrentFrontground;
        
        /// <summary>
        /// View reference for the initial CurrentEffect; null leaves the property null.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public ViewBase _CurrentEffect;
        
        /// <summary>
        /// Copied straight into the view model's Current on initialization; an unset field gives
        /// the int default of 0.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public int _Current;
        
        /// <summary>
        /// Copied unchanged into WaveCount on initialization.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public int _WaveCount;
        
        /// <summary>
        /// Copied unchanged into Scale; an unset field gives 0f, not 1f.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public float _Scale;
        
        /// <summary>
        /// View reference for the initial CurrentBackground; null leaves the property null.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public ViewBase _CurrentBackground;
        
        /// <summary>
        /// View reference for the initial CurrentGround; null leaves the property null.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public ViewBase _CurrentGround;
        
		#endregion
		#region Serialized Fields
		#region Foldout Group WaveCount
        
		/// <summary>
		/// When false, Bind skips subscribing to WaveCountProperty, so this view never calls
		/// WaveCountChanged.
		/// </summary>
		[UFToggleGroup("WaveCount"), HideInInspector]
		public bool _BindWaveCount = true;
        
        /// <summary>
        /// Forwarded as the onlyWhenChanged argument of the WaveCount property binding.
        /// FormerlySerializedAs lets data stored under the listed name load into this field.
        /// </summary>
        [FormerlySerializedAs("_WaveCountonlyWhenChanged"), SerializeField, HideInInspector, UFGroup("WaveCount")]
        protected bool _WaveCountOnlyWhenChanged;

		#endregion
		#region Foldout Group Effects
        
		[UFToggleGroup("Effects"), HideInInspector]
		public bool _BindEffects = true;
        
        /// <summary>
        /// Parent transform that receives the views the collection binding creates for Effects
        /// items.
        /// </summary>
        [FormerlySerializedAs("_Effectsparent"), SerializeField, HideInInspector, UFGroup("Effects")]
        protected Transform _EffectsParent;
        
        /// <summary>
        /// Forwarded as the viewFirst argument of the Effects collection binding.
        /// </summary>
        [FormerlySerializedAs("_EffectsviewFirst"), SerializeField, HideInInspector, UFGroup("Effects")]
        protected bool _EffectsViewFirst;

		#endregion
		#region Foldout Group Frontgrounds
        
		/// <summary>
		/// Turns the whole Frontgrounds collection binding on or off, including its create, add and
		/// remove callbacks.
		/// </summary>
		[UFToggleGroup("Frontgrounds"), HideInInspector]
		public bool _BindFrontgrounds = true;
        
        [FormerlySerializedAs("_Frontgroundsparent"), SerializeField, HideInInspector, UFGroup("Frontgrounds")]
        protected Transform _FrontgroundsParent;
        
        [FormerlySerializedAs("_FrontgroundsviewFirst"), SerializeField, HideInInspector, UFGroup("Frontgrounds")]
        protected bool _FrontgroundsViewFirst;

		#endregion
		#region Foldout Group NextWave
        
		/// <summary>
		/// Gates two separate bindings in Bind: the NextWaveExecuted subscription and the NextWave
		/// button. Turning it off removes both.
		/// </summary>
		[UFToggleGroup("NextWave"), HideInInspector]
		public bool _BindNextWave = true;
        
        /// <summary>
        /// Button that fires the NextWave command once Bind has wired it. If it is left unassigned,
        /// that wiring has no button to use.
        /// </summary>
        [FormerlySerializedAs("_NextWavebutton"), SerializeField, HideInInspector, UFGroup("NextWave")]
        protected Button _NextWaveButton;

		#endregion
		#region Foldout Group Formations
        
		[UFToggleGroup("Formations"), HideInInspector]
		public bool _BindFormations = true;
        
        [FormerlySerializedAs("_Formationsparent"), SerializeField, HideInInspector, UFGroup("Formations")]
        protected Transform _FormationsParent;
        
        [FormerlySerializedAs("_FormationsviewFirst"), SerializeField, HideInInspector, UFGroup("Formations")]
        protected bool _FormationsViewFirst;

		#endregion
		#region Foldout Group Scale
        
		/// <summary>
		/// When false, ScaleChanged is not subscribed to the Scale property.
		/// </summary>
		[UFToggleGroup("Scale"), HideInInspector]
		public bool _BindScale = true;
        
        [FormerlySerializedAs("_ScaleonlyWhenChanged"), SerializeField, HideInInspector, UFGroup("Scale")]
        protected bool _ScaleOnlyWhenChanged;

		#endregion
		#region Foldout Group CurrentBackground
        
		[UFToggleGroup("CurrentBackground"), HideInInspector]
		public bool _BindCurrentBackground = true;
        
        [FormerlySerializedAs("_CurrentBackgroundonlyWhenChanged"), SerializeField, HideInInspector, UFGroup("CurrentBackground")]
        protected bool _CurrentBackgroundOnlyWhenChanged;

		#endregion
		#region Foldout Group CurrentEffect
        
		[UFToggleGroup("CurrentEffect"), HideInInspector]
		public bool _BindCurrentEffect = true;
        
        [FormerlySerializedAs("_CurrentEffectonlyWhenChanged"), SerializeField, HideInInspector, UFGroup("CurrentEffect")]
        protected bool _CurrentEffectOnlyWhenChanged;

		#endregion
		#region Foldout Group CurrentFrontground
        
		[UFToggleGroup("CurrentFrontground"), HideInInspector]
		public bool _BindCurrentFrontground = true;
        
        [FormerlySerializedAs("_CurrentFrontgroundonlyWhenChanged"), SerializeField, HideInInspector, UFGroup("CurrentFrontground")]
        protected bool _CurrentFrontgroundOnlyWhenChanged;

		#endregion
		#region Foldout Group Skins
        
		[UFToggleGroup("Skins"), HideInInspector]
		public bool _BindSkins = true;
        
        [FormerlySerializedAs("_Skinsparent"), SerializeField, HideInInspector, UFGroup("Skins")]
        protected Transform _SkinsParent;
        
        [FormerlySerializedAs("_SkinsviewFirst"), SerializeField, HideInInspector, UFGroup("Skins")]
        protected bool _SkinsViewFirst;

		#endregion
		#region Foldout Group PrevWave
        
		/// <summary>
		/// Like _BindNextWave, this one flag controls both the PrevWave button and the
		/// PrevWaveExecuted subscription.
		/// </summary>
		[UFToggleGroup("PrevWave"), HideInInspector]
		public bool _BindPrevWave = true;
        
        [FormerlySerializedAs("_PrevWavebutton"), SerializeField, HideInInspector, UFGroup("PrevWave")]
        protected Button _PrevWaveButton;

		#endregion
		#region Foldout Group InitBackgroundParallax
        
		/// <summary>
		/// This group has no button field; the flag only decides whether
		/// InitBackgroundParallaxExecuted is subscribed.
		/// </summary>
		[UFToggleGroup("InitBackgroundParallax"), HideInInspector]
		public bool _BindInitBackgroundParallax = true;
		#endregion
		#region Foldout Group Backgrounds
        
		[UFToggleGroup("Backgrounds"), HideInInspector]
		public bool _BindBackgrounds = true;
        
        [FormerlySerializedAs("_Backgroundsparent"), SerializeField, HideInInspector, UFGroup("Backgrounds")]
        protected Transform _BackgroundsParent;
        
        [FormerlySerializedAs("_BackgroundsviewFirst"), SerializeField, HideInInspector, UFGroup("Backgrounds")]
        protected bool _BackgroundsViewFirst;

		#endregion
		#region Foldout Group Heroes
        
		/// <summary>
		/// Heroes has no parent or viewFirst setting. Bind uses a plain collection binding for it,
		/// which passes view models to HeroesOnAdd and HeroesOnRemove and creates no views.
		/// </summary>
		[UFToggleGroup("Heroes"), HideInInspector]
		public bool _BindHeroes = true;
		#endregion
		#region Foldout Group BattleSelectMonster
        
		[UFToggleGroup("BattleSelectMonster"), HideInInspector]
		public bool _BindBattleSelectMonster = true;
        
        /// <summary>
        /// Button bound to the BattleSelectMonster command. Bind subscribes no executed handler for
        /// this command.
        /// </summary>
        [FormerlySerializedAs("_BattleSelectMonsterbutton"), SerializeField, HideInInspector, UFGroup("BattleSelectMonster")]
        protected Button _BattleSelectMonsterButton;

		#endregion
		#region Foldout Group BattleToDetail
        
		[UFToggleGroup("BattleToDetail"), HideInInspector]
		public bool _BindBattleToDetail = true;
        
        /// <summary>
        /// Button bound to the BattleToDetail command; like BattleSelectMonster, it has no executed
        /// handler here.
        /// </summary>
        [FormerlySerializedAs("_BattleToDetailbutton"), SerializeField, HideInInspector, UFGroup("BattleToDetail")]
        protected Button _BattleToDetailButton;

		#endregion
		#region Foldout Group CurrentFormation
        
		[UFToggleGroup("CurrentFormation"), HideInInspector]
		public bool _BindCurrentFormation = true;
        
        [FormerlySerializedAs("_CurrentFormationonlyWhenChanged"), SerializeField, HideInInspector, UFGroup("CurrentFormation")]
        protected bool _CurrentFormationOnlyWhenChanged;

		#endregion
		#region Foldout Group Current
        
		[UFToggleGroup("Current"), HideInInspector]
		public bool _BindCurrent = true;
        
        [FormerlySerializedAs("_CurrentonlyWhenChanged"), SerializeField, HideInInspector, UFGroup("Current")]
        protected bool _CurrentOnlyWhenChanged;

		#endregion
		#region Foldout Group BattleBackHome
        
		[UFToggleGroup("BattleBackHome"), HideInInspector]
		public bool _BindBattleBackHome = true;
        
        /// <summary>
        /// Button bound to the BattleBackHome command; no executed handler is subscribed for it.
        /// </summary>
        [FormerlySerializedAs("_BattleBackHomebutton"), SerializeField, HideInInspector, UFGroup("BattleBackHome")]
        protected Button _BattleBackHomeButton;

		#endregion
		#region Foldout Group Grounds
        
		[UFToggleGroup("Grounds"), HideInInspector]
		public bool _BindGrounds = true;
        
        [FormerlySerializedAs("_Groundsparent"), SerializeField, HideInInspector, UFGroup("Grounds")]
        protected Transform _GroundsParent;
        
        [FormerlySerializedAs("_GroundsviewFirst"), SerializeField, HideInInspector, UFGroup("Grounds")]
        protected bool _GroundsViewFirst;

		#endregion
		#region Foldout Group CurrentGround
        
		[UFToggleGroup("CurrentGround"), HideInInspector]
		public bool _BindCurrentGround = true;
        
        [FormerlySerializedAs("_CurrentGroundonlyWhenChanged"), SerializeField, HideInInspector, UFGroup("CurrentGround")]
        protected bool _CurrentGroundOnlyWhenChanged;

		#endregion

		#endregion
		#region Overrides / ViewBase
		
		/// <summary>
		/// Returns the base identifier unchanged; overriding this property is the place to give the
		/// view another identifier.
		/// </summary>
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
		/// <summary>
		/// Defines the type of the view model that this view encapsulates.
		/// </summary>
		public override Type ViewModelType {
			get { return typeof (ReviewBattleViewModel); }
		}

		/// <summary>
		/// Typed access to the bound view model. The explicit cast throws InvalidCastException if
		/// ViewModelObject is a different type, and returns null when no model is assigned.
		/// </summary>
		public ReviewBattleViewModel ReviewBattle {
			get { return (ReviewBattleViewModel)ViewModelObject; }
		}

		/// <summary>
		/// Base method for intializing a view.
		/// </summary>
		/// <param name="model"></param>
		protected override void InitializeViewModel(ViewModel model) {
			// Base initialization runs first, so the serialized values below overwrite any
			// defaults it set on these properties.
			base.InitializeViewModel(model);
			// Explicit cast: passing a model that is not a ReviewBattleViewModel throws here,
			// before any property is assigned.
			var vModel = ((ReviewBattleViewModel)model);
            // Each reference field is resolved in two steps. A null field gives null; otherwise
            // ViewService fetches the view model behind that view, and the as-cast gives null if
            // it is not a GameResourceViewModel. A wrongly assigned view therefore leaves the
            // property null instead of throwing.
            vModel.CurrentFormation = this._CurrentFormation == null ? default(GameResourceViewModel) : ViewService.FetchViewModel(this._CurrentFormation) as GameResourceViewModel;
            vModel.CurrentFrontground = this._CurrentFrontground == null ? default(GameResourceViewModel) : ViewService.FetchViewModel(this._CurrentFrontground) as GameResourceViewModel;
            vModel.CurrentEffect = this._CurrentEffect == null ? default(GameResourceViewModel) : ViewService.FetchViewModel(this._CurrentEffect) as GameResourceViewModel;
            // Scalar fields are copied with no validation or range check, so whatever the
            // inspector holds reaches the view model as-is.
            vModel.Current = this._Current;
            vModel.WaveCount = this._WaveCount;
            vModel.Scale = this._Scale;
            vModel.CurrentBackground = this._CurrentBackground == null ? default(GameResourceViewModel) : ViewService.FetchViewModel(this._CurrentBackground) as GameResourceViewModel;
            vModel.CurrentGround = this._CurrentGround == null ? default(GameResourceViewModel) : ViewService.FetchViewModel(this._CurrentGround) as GameResourceViewModel;
        }
		
		/// <summary>
		/// Binds view to its view model.
		/// </summary>
		public override void Bind() {
			// Base binding comes first; every subscription below is added on top of it and reads
			// the model through ReviewBattle.
			base.Bind();
            if (_BindWaveCount)
            {
                // Routes WaveCount changes to WaveCountChanged. The serialized OnlyWhenChanged
                // flag is forwarded to control when the binding fires.
                ViewBindings.BindProperty(this, ReviewBattle.WaveCountProperty, WaveCountChanged, _WaveCountOnlyWhenChanged);
            }
            
            if (_BindEffects)
            {
                // Collection binding: EffectsCreateView builds a view for each
                // GameResourceViewModel in Effects and it is placed under _EffectsParent.
                // EffectsAdded and EffectsRemoved run as views are added and removed.
                ViewBindings.BindToViewCollection<GameResourceViewModel>(this, ReviewBattle.Effects, EffectsCreateView, EffectsAdded, EffectsRemoved, _EffectsParent, _EffectsViewFirst);
            }
            
            if (_BindFrontgrounds)
            {
                ViewBindings.BindToViewCollection<GameResourceViewModel>(this, ReviewBattle.Frontgrounds, FrontgroundsCreateView, FrontgroundsAdded, FrontgroundsRemoved, _FrontgroundsParent, _FrontgroundsViewFirst);
            }
            
            if (_BindNextWave)
            {
                // Only the executed notification is subscribed here; the NextWave button is wired
                // further down in Bind, under the same flag.
                ViewBindings.BindCommandExecuted(this, ReviewBattle.NextWave, NextWaveExecuted);
            }
            
            if (_BindFormations)
            {
                ViewBindings.BindToViewCollection<GameResourceViewModel>(this, ReviewBattle.Formations, FormationsCreateView, FormationsAdded, FormationsRemoved, _FormationsParent, _FormationsViewFirst);
            }
            
            if (_BindScale)
            {
                ViewBindings.BindProperty(this, ReviewBattle.ScaleProperty, ScaleChanged, _ScaleOnlyWhenChanged);
            }
            
            if (_BindCurrentBackground)
            {
                ViewBindings.BindProperty(this, ReviewBattle.CurrentBackgroundProperty, CurrentBackgroundChanged, _CurrentBackgroundOnlyWhenChanged);
            }
            
            if (_BindCurrentEffect)
            {
                ViewBindings.BindProperty(this, ReviewBattle.CurrentEffectProperty, CurrentEffectChanged, _CurrentEffectOnlyWhenChanged);
            }
            
            if (_BindCurrentFrontground)
            {
                ViewBindings.BindProperty(this, ReviewBattle.CurrentFrontgroundProperty, CurrentFrontgroundChanged, _CurrentFrontgroundOnlyWhenChanged);
            }
            
            if (_BindSkins)
            {
                // Skins holds HeroSkinItemViewModel items, unlike the other view collections,
                // which all hold GameResourceViewModel.
                ViewBindings.BindToViewCollection<HeroSkinItemViewModel>(this, ReviewBattle.Skins, SkinsCreateView, SkinsAdded, SkinsRemoved, _SkinsParent, _SkinsViewFirst);
            }
            
            if (_BindPrevWave)
            {
                // Clicking _PrevWaveButton fires the PrevWave command; the second PrevWave check
                // below reports executions to PrevWaveExecuted.
                this.BindButtonToCommand(_PrevWaveButton, ReviewBattle.PrevWave);
            }
            
            if (_BindInitBackgroundParallax)
            {
                ViewBindings.BindCommandExecuted(this, ReviewBattle.InitBackgroundParallax, InitBackgroundParallaxExecuted);
            }
            
            // Second check of the same PrevWave flag, so the button and the executed handler are
            // always enabled or disabled together.
            if (_BindPrevWave)
            {
                ViewBindings.BindCommandExecuted(this, ReviewBattle.PrevWave, PrevWaveExecuted);
            }
            
            if (_BindBackgrounds)
            {
                ViewBindings.BindToViewCollection<GameResourceViewModel>(this, ReviewBattle.Backgrounds, BackgroundsCreateView, BackgroundsAdded, BackgroundsRemoved, _BackgroundsParent, _BackgroundsViewFirst);
            }
            
            if (_BindHeroes)
            {
                // Plain collection binding: the callbacks receive HeroAnimationViewModel instances
                // directly, and no views are instantiated or parented for them.
                ViewBindings.BindCollection(this, ReviewBattle.Heroes, HeroesOnAdd, HeroesOnRemove);
            }
            
            if (_BindBattleSelectMonster)
            {
                this.BindButtonToCommand(_BattleSelectMonsterButton, ReviewBattle.BattleSelectMonster);
            }
            
            if (_BindBattleToDetail)
            {
                this.BindButtonToCommand(_BattleToDetailButton, ReviewBattle.BattleToDetail);
            }
            
            if (_BindCurrentFormation)
            {
                ViewBindings.BindProperty(this, ReviewBattle.CurrentFormationProperty, CurrentFormationChanged, _CurrentFormationOnlyWhenChanged);
            }
            
            if (_BindNextWave)
            {
                // Button half of the NextWave pair; its executed handler was subscribed earlier in
                // Bind.
                this.BindButtonToCommand(_NextWaveButton, ReviewBattle.NextWave);
            }
            
            if (_BindCurrent)
            {
                ViewBindings.BindProperty(this, ReviewBattle.CurrentProperty, CurrentChanged, _CurrentOnlyWhenChanged);
            }
            
            if (_BindBattleBackHome)
            {
                this.BindButtonToCommand(_BattleBackHomeButton, ReviewBattle.BattleBackHome);
            }
            
            if (_BindGrounds)
            {
                ViewBindings.BindToViewCollection<GameResourceViewModel>(this, ReviewBattle.Grounds, GroundsCreateView, GroundsAdded, GroundsRemoved, _GroundsParent, _GroundsViewFirst);
            }
            
            if (_BindCurrentGround)
            {
                // CurrentGround is bound last, after the Grounds collection. Nothing in these two
                // bindings depends on that order.
                ViewBindings.BindProperty(this, ReviewBattle.CurrentGroundProperty, CurrentGroundChanged, _CurrentGroundOnlyWhenChanged);
            }
            
		}
        
        /// <summary>
        /// Called by the WaveCount property binding with the new value. It is empty so that
        /// subclasses can override it.
        /// </summary>
        public virtual void WaveCountChanged(int arg1)
        {
        }

        /// <summary>
        /// Builds the view for each Effects item through ViewBase.InstantiateView. Overriding this
        /// changes how Effects views are created without touching Bind.
        /// </summary>
        public virtual ViewBase EffectsCreateView(ViewModel viewModel)
        {
            return base.InstantiateView(viewModel);
        }

        /// <summary>
        /// Hook for a newly created Effects view; empty by default.
        /// </summary>
        public virtual void EffectsAdded(ViewBase view)
        {
        }

        /// <summary>
        /// Hook for an Effects view being removed; empty by default.
        /// </summary>
        public virtual void EffectsRemoved(ViewBase view)
        {
        }

        public virtual ViewBase FrontgroundsCreateView(ViewModel viewModel)
        {
            return base.InstantiateView(viewModel);
        }

        public virtual void FrontgroundsAdded(ViewBase view)
        {
        }

        public virtual void FrontgroundsRemoved(ViewBase view)
        {
        }

        /// <summary>
        /// Receives each executed NextWaveCommand reported through the subscription made in Bind.
        /// </summary>
        public virtual void NextWaveExecuted(NextWaveCommand command)
        {
        }

        public virtual ViewBase FormationsCreateView(ViewModel viewModel)
        {
            return base.InstantiateView(viewModel);
        }

        public virtual void FormationsAdded(ViewBase view)
        {
        }

        public virtual void FormationsRemoved(ViewBase view)
        {
        }

        /// <summary>
        /// Receives the new Scale value from its property binding. Nothing here applies it to a
        /// transform.
        /// </summary>
        public virtual void ScaleChanged(float arg1)
        {
        }

        /// <summary>
        /// Receives the new CurrentBackground view model, which may be null, as InitializeViewModel
        /// can set it to null.
        /// </summary>
        public virtual void CurrentBackgroundChanged(GameResourceViewModel arg1)
        {
        }

        public virtual void CurrentEffectChanged(GameResourceViewModel arg1)
        {
        }

        public virtual void CurrentFrontgroundChanged(GameResourceViewModel arg1)
        {
        }

        /// <summary>
        /// Same factory pattern as Effects, but the binding supplies HeroSkinItemViewModel items.
        /// </summary>
        public virtual ViewBase SkinsCreateView(ViewModel viewModel)
        {
            return base.InstantiateView(viewModel);
        }

        public virtual void SkinsAdded(ViewBase view)
        {
        }

        public virtual void SkinsRemoved(ViewBase view)
        {
        }

        /// <summary>
        /// Receives the executed InitBackgroundParallaxCommand; any parallax setup belongs in an
        /// override.
        /// </summary>
        public virtual void InitBackgroundParallaxExecuted(InitBackgroundParallaxCommand command)
        {
        }

        /// <summary>
        /// Receives the executed PrevWaveCommand, whether the button or ExecutePrevWave triggered
        /// it.
        /// </summary>
        public virtual void PrevWaveExecuted(PrevWaveCommand command)
        {
        }

        public virtual ViewBase BackgroundsCreateView(ViewModel viewModel)
        {
            return base.InstantiateView(viewModel);
        }

        public virtual void BackgroundsAdded(ViewBase view)
        {
        }

        public virtual void BackgroundsRemoved(ViewBase view)
        {
        }

        /// <summary>
        /// Receives the hero view model itself, not a view, because Heroes is bound without view
        /// creation.
        /// </summary>
        public virtual void HeroesOnAdd(HeroAnimationViewModel arg1)
        {
        }

        public virtual void HeroesOnRemove(HeroAnimationViewModel arg1)
        {
        }

        /// <summary>
        /// Receives the new CurrentFormation, which may be null.
        /// </summary>
        public virtual void CurrentFormationChanged(GameResourceViewModel arg1)
        {
        }

        /// <summary>
        /// Receives the new Current value with no bounds check against WaveCount.
        /// </summary>
        public virtual void CurrentChanged(int arg1)
        {
        }

        public virtual ViewBase GroundsCreateView(ViewModel viewModel)
        {
            return base.InstantiateView(viewModel);
        }

        public virtual void GroundsAdded(ViewBase view)
        {
        }

        public virtual void GroundsRemoved(ViewBase view)
        {
        }

        /// <summary>
        /// Receives the new CurrentGround, which may be null.
        /// </summary>
        public virtual void CurrentGroundChanged(GameResourceViewModel arg1)
        {
        }

        /// <summary>
        /// Bind sets up no button or handler for BattleReloadSkins, so this method is this class's
        /// only way to fire that command.
        /// </summary>
        public virtual void ExecuteBattleReloadSkins()
        {
            // Each call creates a fresh command whose Sender is the current view model and
            // publishes it with OnNext. Calling it twice sends two separate commands.
            ReviewBattle.BattleReloadSkins.OnNext(new BattleReloadSkinsCommand() { Sender = ReviewBattle });
        }
        
        public virtual void ExecuteBattleSelectMonster()
        {
            // Pushes a new command onto the same BattleSelectMonster stream that
            // _BattleSelectMonsterButton is bound to.
            ReviewBattle.BattleSelectMonster.OnNext(new BattleSelectMonsterCommand() { Sender = ReviewBattle });
        }
        
        public virtual void ExecuteBattleBackHome()
        {
            // Pushes a new command onto the same BattleBackHome stream that _BattleBackHomeButton
            // is bound to.
            ReviewBattle.BattleBackHome.OnNext(new BattleBackHomeCommand() { Sender = ReviewBattle });
        }
        
        public virtual void ExecuteInitBackgroundParallax()
        {
            // Fires InitBackgroundParallax from code; if _BindInitBackgroundParallax was on during
            // Bind, InitBackgroundParallaxExecuted is subscribed to this command.
            ReviewBattle.InitBackgroundParallax.OnNext(new InitBackgroundParallaxCommand() { Sender = ReviewBattle });
        }
        
        public virtual void ExecutePrevWave()
        {
            // Pushes a PrevWaveCommand onto the same PrevWave stream the button is bound to.
            ReviewBattle.PrevWave.OnNext(new PrevWaveCommand() { Sender = ReviewBattle });
        }
        
        public virtual void ExecuteNextWave()
        {
            // Pushes a NextWaveCommand onto the same NextWave stream that _NextWaveButton is bound
            // to.
            ReviewBattle.NextWave.OnNext(new NextWaveCommand() { Sender = ReviewBattle });
        }
        
        public virtual void ExecuteBattleToDetail()
        {
            // Pushes a new command onto the same BattleToDetail stream that _BattleToDetailButton
            // is bound to.
            ReviewBattle.BattleToDetail.OnNext(new BattleToDetailCommand() { Sender = ReviewBattle });
        }
		#endregion
	}
