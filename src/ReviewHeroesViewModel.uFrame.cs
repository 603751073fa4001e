/*
 * Holds the state for the hero review list: one reactive reference to the hero under review, plus
 * three commands. Only OnClickHeroReview carries data, a HeroIconViewModel. Bind creates the three
 * signals and the wrapper, so ReviewHero fails with a null wrapper if used before Bind. The
 * Execute methods wrap their input in a new command and emit it, and the Fill methods report the
 * commands and the property to the ViewModel base class.
 */
using uFrame.MVVM.ViewModels;

public class ReviewHeroesViewModelBase : ViewModel {
        
        /// <summary>
        /// Wrapper for the hero being reviewed; it is null until Bind creates it.
        /// </summary>
        P<HeroAnimationViewModel> _ReviewHeroProperty;
        
        Signal<OnLoadHeroesCompletedCommand> _OnLoadHeroesCompleted;
        
        Signal<OnClickHeroReviewCommand> _OnClickHeroReview;
        
        Signal<ReloadReviewHeroesCommand> _ReloadReviewHeroes;
        
        public ReviewHeroesViewModelBase(string id) : 
                base(id) {
        }
        
        public virtual P<HeroAnimationViewModel> ReviewHeroProperty {
            get {
                return _ReviewHeroProperty;
            }
            set {
                _ReviewHeroProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through the virtual ReviewHeroProperty getter, so replacing the wrapper changes
        /// what this returns.
        /// </summary>
        public virtual HeroAnimationViewModel ReviewHero {
            get {
                return ReviewHeroProperty.Value;
            }
            set {
                ReviewHeroProperty.Value = value;
            }
        }
        
        public virtual Signal<OnLoadHeroesCompletedCommand> OnLoadHeroesCompleted {
            get {
                return _OnLoadHeroesCompleted;
            }
            set {
                _OnLoadHeroesCompleted = value;
            }
        }
        
        public virtual Signal<OnClickHeroReviewCommand> OnClickHeroReview {
            get {
                return _OnClickHeroReview;
            }
            set {
                _OnClickHeroReview = value;
            }
        }
        
        public virtual Signal<ReloadReviewHeroesCommand> ReloadReviewHeroes {
            get {
                return _ReloadReviewHeroes;
            }
            set {
                _ReloadReviewHeroes = value;
            }
        }
        
        /// <summary>
        /// Signals are set through their virtual setters, while the wrapper is written to its field
        /// under the name "ReviewHero".
        /// </summary>
        public override void Bind() {
            base.Bind();
            OnLoadHeroesCompleted = new Signal<OnLoadHeroesCompletedCommand>(this);
            OnClickHeroReview = new Signal<OnClickHeroReviewCommand>(this);
            ReloadReviewHeroes = new Signal<ReloadReviewHeroesCommand>(this);
            _ReviewHeroProperty = new P<HeroAnimationViewModel>(this, "ReviewHero");
        }
        
        /// <summary>
        /// Sends a new, empty command; any response to loading completing happens in subscribers.
        /// </summary>
        public virtual void ExecuteOnLoadHeroesCompleted() {
            OnLoadHeroesCompleted.OnNext(new OnLoadHeroesCompletedCommand());
        }
        
        /// <summary>
        /// Copies the argument into the command's Argument before sending. Nothing checks it, so a
        /// null icon is passed on as it is.
        /// </summary>
        public virtual void ExecuteOnClickHeroReview(HeroIconViewModel argument) {
            OnClickHeroReview.OnNext(new OnClickHeroReviewCommand() {
                        Argument = argument});
        }
        
        public virtual void ExecuteReloadReviewHeroes() {
            ReloadReviewHeroes.OnNext(new ReloadReviewHeroesCommand());
        }
        
        /// <summary>
        /// base entries come first, then the three commands in declaration order.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("OnLoadHeroesCompleted", OnLoadHeroesCompleted) {
                        ParameterType = typeof(void)});
            // This parameter type must match the argument type of ExecuteOnClickHeroReview, since
            // it is the only command registered with one.
            list.Add(new ViewModelCommandInfo("OnClickHeroReview", OnClickHeroReview) {
                        ParameterType = typeof(HeroIconViewModel)});
            list.Add(new ViewModelCommandInfo("ReloadReviewHeroes", ReloadReviewHeroes) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// ReviewHero holds a view model, so its first flag is true. It is not a collection, so the
        /// second flag is false.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ReviewHeroProperty, true, false, false, false));
        }
    }
