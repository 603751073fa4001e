/*
 * Holds the state for a common-effect review: a collection of effect entries, the chosen effect
 * and a hero reference, plus two commands that take no argument. Bind creates the signals, the two
 * wrappers and the collection; before it runs, the plain accessors dereference null. The Execute
 * methods emit new command objects, and the Fill methods report everything to the ViewModel base
 * class by name.
 */
using uFrame.MVVM.ViewModels;

public class ReviewCommonEffectViewModelBase : ViewModel {
        
        /// <summary>
        /// The chosen effect wrapper. Nothing here ties its value to an entry of Effects.
        /// </summary>
        P<GameResourceViewModel> _CurrentEffectProperty;
        
        /// <summary>
        /// Wrapper for the hero the effects are reviewed on; it is null until Bind creates it.
        /// </summary>
        P<HeroAnimationViewModel> _HeroProperty;
        
        /// <summary>
        /// Effect list; Bind writes it directly to the field, without the virtual Effects setter.
        /// </summary>
        ModelCollection<GameResourceViewModel> _Effects;

        Signal<ReloadReviewCommonEffectCommand> _ReloadReviewCommonEffect;
        
        Signal<CommonEffectToHomeCommand> _CommonEffectToHome;
        
        public ReviewCommonEffectViewModelBase(string id) : 
                base(id) {
        }
        
        public virtual P<GameResourceViewModel> CurrentEffectProperty {
            get {
                return _CurrentEffectProperty;
            }
            set {
                _CurrentEffectProperty = value;
            }
        }
        
        public virtual P<HeroAnimationViewModel> HeroProperty {
            get {
                return _HeroProperty;
            }
            set {
                _HeroProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes through the virtual CurrentEffectProperty getter, so a replaced wrapper
        /// is the one used.
        /// </summary>
        public virtual GameResourceViewModel CurrentEffect {
            get {
                return CurrentEffectProperty.Value;
            }
            set {
                CurrentEffectProperty.Value = value;
            }
        }
        
        public virtual HeroAnimationViewModel Hero {
            get {
                return HeroProperty.Value;
            }
            set {
                HeroProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<GameResourceViewModel> Effects {
            get {
                return _Effects;
            }
            set {
                _Effects = value;
            }
        }
        
        public virtual Signal<ReloadReviewCommonEffectCommand> ReloadReviewCommonEffect {
            get {
                return _ReloadReviewCommonEffect;
            }
            set {
                _ReloadReviewCommonEffect = value;
            }
        }
        
        public virtual Signal<CommonEffectToHomeCommand> CommonEffectToHome {
            get {
                return _CommonEffectToHome;
            }
            set {
                _CommonEffectToHome = value;
            }
        }
        
        /// <summary>
        /// base.Bind comes first. Signals go through their setters, while the wrappers and the
        /// collection are written to fields under names that match their accessors.
        /// </summary>
        public override void Bind() {
            base.Bind();
            ReloadReviewCommonEffect = new Signal<ReloadReviewCommonEffectCommand>(this);
            CommonEffectToHome = new Signal<CommonEffectToHomeCommand>(this);
            _CurrentEffectProperty = new P<GameResourceViewModel>(this, "CurrentEffect");
            _HeroProperty = new P<HeroAnimationViewModel>(this, "Hero");
            _Effects = new ModelCollection<GameResourceViewModel>(this, "Effects");
        }

        /// <summary>
        /// Both Execute methods send a new, empty command and leave CurrentEffect and Hero
        /// unchanged.
        /// </summary>
        public virtual void ExecuteReloadReviewCommonEffect() {
            ReloadReviewCommonEffect.OnNext(new ReloadReviewCommonEffectCommand());
        }
        
        public virtual void ExecuteCommonEffectToHome() {
            CommonEffectToHome.OnNext(new CommonEffectToHomeCommand());
        }
        
        /// <summary>
        /// Registers both commands after the base entries, each with typeof(void) because neither
        /// takes an argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ReloadReviewCommonEffect", ReloadReviewCommonEffect) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("CommonEffectToHome", CommonEffectToHome) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// All three entries hold view models or a collection, so their first flag is true. The
        /// second flag is true only for Effects.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_CurrentEffectProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HeroProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Effects, true, true, false, false));
        }
    }
