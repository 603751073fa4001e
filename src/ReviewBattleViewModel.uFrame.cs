/*
 * Holds the state for the battle review screen. There are five layers (background, ground,
 * frontground, effect, formation), and each has a collection of GameResourceViewModel and a
 * reference to its current entry. It also holds the skin and hero collections, an integer Current
 * index, WaveCount, Scale and seven commands that take no argument. Bind creates every signal,
 * wrapper and collection, so the plain accessors fail before it runs. The Execute methods only
 * emit commands: none of them changes Current, WaveCount or any selection. FillCommands and
 * FillProperties report everything to the ViewModel base class.
 */
using uFrame.MVVM.ViewModels;

public class ReviewBattleViewModelBase : ViewModel {
        
        /// <summary>
        /// Current entry for each layer. Nothing in this class checks that it belongs to the
        /// matching collection or keeps the two in step.
        /// </summary>
        P<GameResourceViewModel> _CurrentFormationProperty;
        
        P<GameResourceViewModel> _CurrentFrontgroundProperty;
        
        P<GameResourceViewModel> _CurrentEffectProperty;
        
        /// <summary>
        /// Integer index that the derived CurrentHero uses to read Heroes. For example, with three
        /// heroes, values 0 to 2 pick a hero and 3 gives null.
        /// </summary>
        P<System.Int32> _CurrentProperty;
        
        /// <summary>
        /// WaveCount and Scale are stored as given. This class does no range checks on them or on
        /// Current.
        /// </summary>
        P<System.Int32> _WaveCountProperty;
        
        P<System.Single> _ScaleProperty;
        
        P<GameResourceViewModel> _CurrentBackgroundProperty;
        
        P<GameResourceViewModel> _CurrentGroundProperty;
        
        /// <summary>
        /// One collection per layer, plus Skins and Heroes below. All of them are created in Bind
        /// under their own names.
        /// </summary>
        ModelCollection<GameResourceViewModel> _Backgrounds;
        
        ModelCollection<GameResourceViewModel> _Effects;
        
        ModelCollection<GameResourceViewModel> _Formations;
        
        ModelCollection<HeroSkinItemViewModel> _Skins;
        
        ModelCollection<HeroAnimationViewModel> _Heroes;
        
        ModelCollection<GameResourceViewModel> _Grounds;
        
        ModelCollection<GameResourceViewModel> _Frontgrounds;
        
        /// <summary>
        /// Seven command signals. Each one is set through its virtual setter in Bind.
        /// </summary>
        Signal<BattleReloadSkinsCommand> _BattleReloadSkins;
        
        Signal<BattleSelectMonsterCommand> _BattleSelectMonster;
        
        Signal<BattleBackHomeCommand> _BattleBackHome;
        
        Signal<InitBackgroundParallaxCommand> _InitBackgroundParallax;
        
        Signal<PrevWaveCommand> _PrevWave;
        
        Signal<NextWaveCommand> _NextWave;
        
        Signal<BattleToDetailCommand> _BattleToDetail;
        
        public ReviewBattleViewModelBase(string id) : 
                base(id) {
        }
        
        /// <summary>
        /// The wrapper accessors are virtual and settable. The plain accessors further down always
        /// read through these getters, so replacing a wrapper changes what they return.
        /// </summary>
        public virtual P<GameResourceViewModel> CurrentFormationProperty {
            get {
                return _CurrentFormationProperty;
            }
            set {
                _CurrentFormationProperty = value;
            }
        }
        
        public virtual P<GameResourceViewModel> CurrentFrontgroundProperty {
            get {
                return _CurrentFrontgroundProperty;
            }
            set {
                _CurrentFrontgroundProperty = value;
            }
        }
        
        public virtual P<GameResourceViewModel> CurrentEffectProperty {
            get {
                return _CurrentEffectProperty;
            }
            set {
                _CurrentEffectProperty = value;
            }
        }
        
        public virtual P<System.Int32> CurrentProperty {
            get {
                return _CurrentProperty;
            }
            set {
                _CurrentProperty = value;
            }
        }
        
        public virtual P<System.Int32> WaveCountProperty {
            get {
                return _WaveCountProperty;
            }
            set {
                _WaveCountProperty = value;
            }
        }
        
        public virtual P<System.Single> ScaleProperty {
            get {
                return _ScaleProperty;
            }
            set {
                _ScaleProperty = value;
            }
        }
        
        public virtual P<GameResourceViewModel> CurrentBackgroundProperty {
            get {
                return _CurrentBackgroundProperty;
            }
            set {
                _CurrentBackgroundProperty = value;
            }
        }
        
        public virtual P<GameResourceViewModel> CurrentGroundProperty {
            get {
                return _CurrentGroundProperty;
            }
            set {
                _CurrentGroundProperty = value;
            }
        }
        
        /// <summary>
        /// Plain-value shortcuts. Each one dereferences its wrapper, so calling it before Bind
        /// throws NullReferenceException.
        /// </summary>
        public virtual GameResourceViewModel CurrentFormation {
            get {
                return CurrentFormationProperty.Value;
            }
            set {
                CurrentFormationProperty.Value = value;
            }
        }
        
        public virtual GameResourceViewModel CurrentFrontground {
            get {
                return CurrentFrontgroundProperty.Value;
            }
            set {
                CurrentFrontgroundProperty.Value = value;
            }
        }
        
        public virtual GameResourceViewModel CurrentEffect {
            get {
                return CurrentEffectProperty.Value;
            }
            set {
                CurrentEffectProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Writing Current changes what the derived CurrentHero returns. Nothing here clamps the
        /// value to Heroes.Count.
        /// </summary>
        public virtual System.Int32 Current {
            get {
                return CurrentProperty.Value;
            }
            set {
                CurrentProperty.Value = value;
            }
        }
        
        public virtual System.Int32 WaveCount {
            get {
                return WaveCountProperty.Value;
            }
            set {
                WaveCountProperty.Value = value;
            }
        }
        
        public virtual System.Single Scale {
            get {
                return ScaleProperty.Value;
            }
            set {
                ScaleProperty.Value = value;
            }
        }
        
        public virtual GameResourceViewModel CurrentBackground {
            get {
                return CurrentBackgroundProperty.Value;
            }
            set {
                CurrentBackgroundProperty.Value = value;
            }
        }
        
        public virtual GameResourceViewModel CurrentGround {
            get {
                return CurrentGroundProperty.Value;
            }
            set {
                CurrentGroundProperty.Value = value;
            }
        }
        
        /// <summary>
        /// These setters can replace a whole collection, but Bind writes the backing fields
        /// directly and never calls them.
        /// </summary>
        public virtual ModelCollection<GameResourceViewModel> Backgrounds {
            get {
                return _Backgrounds;
            }
            set {
                _Backgrounds = value;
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
        
        public virtual ModelCollection<GameResourceViewModel> Formations {
            get {
                return _Formations;
            }
            set {
                _Formations = value;
            }
        }
        
        public virtual ModelCollection<HeroSkinItemViewModel> Skins {
            get {
                return _Skins;
            }
            set {
                _Skins = value;
            }
        }
        
        public virtual ModelCollection<HeroAnimationViewModel> Heroes {
            get {
                return _Heroes;
            }
            set {
                _Heroes = value;
            }
        }
        
        public virtual ModelCollection<GameResourceViewModel> Grounds {
            get {
                return _Grounds;
            }
            set {
                _Grounds = value;
            }
        }
        
        public virtual ModelCollection<GameResourceViewModel> Frontgrounds {
            get {
                return _Frontgrounds;
            }
            set {
                _Frontgrounds = value;
            }
        }
        
        public virtual Signal<BattleReloadSkinsCommand> BattleReloadSkins {
            get {
                return _BattleReloadSkins;
            }
            set {
                _BattleReloadSkins = value;
            }
        }
        
        public virtual Signal<BattleSelectMonsterCommand> BattleSelectMonster {
            get {
                return _BattleSelectMonster;
            }
            set {
                _BattleSelectMonster = value;
            }
        }
        
        public virtual Signal<BattleBackHomeCommand> BattleBackHome {
            get {
                return _BattleBackHome;
            }
            set {
                _BattleBackHome = value;
            }
        }
        
        public virtual Signal<InitBackgroundParallaxCommand> InitBackgroundParallax {
            get {
                return _InitBackgroundParallax;
            }
            set {
                _InitBackgroundParallax = value;
            }
        }
        
        public virtual Signal<PrevWaveCommand> PrevWave {
            get {
                return _PrevWave;
            }
            set {
                _PrevWave = value;
            }
        }
        
        public virtual Signal<NextWaveCommand> NextWave {
            get {
                return _NextWave;
            }
            set {
                _NextWave = value;
            }
        }
        
        public virtual Signal<BattleToDetailCommand> BattleToDetail {
            get {
                return _BattleToDetail;
            }
            set {
                _BattleToDetail = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first, so anything the base class sets up exists before this class adds
        /// its members.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Signals are assigned through their virtual setters, so a subclass that overrides a
            // setter sees each new signal.
            BattleReloadSkins = new Signal<BattleReloadSkinsCommand>(this);
            BattleSelectMonster = new Signal<BattleSelectMonsterCommand>(this);
            BattleBackHome = new Signal<BattleBackHomeCommand>(this);
            InitBackgroundParallax = new Signal<InitBackgroundParallaxCommand>(this);
            PrevWave = new Signal<PrevWaveCommand>(this);
            NextWave = new Signal<NextWaveCommand>(this);
            BattleToDetail = new Signal<BattleToDetailCommand>(this);
            // Wrappers and collections bypass the setters and go straight to their fields. Each
            // name string matches the plain accessor or collection name.
            _CurrentFormationProperty = new P<GameResourceViewModel>(this, "CurrentFormation");
            _CurrentFrontgroundProperty = new P<GameResourceViewModel>(this, "CurrentFrontground");
            _CurrentEffectProperty = new P<GameResourceViewModel>(this, "CurrentEffect");
            _CurrentProperty = new P<System.Int32>(this, "Current");
            _WaveCountProperty = new P<System.Int32>(this, "WaveCount");
            _ScaleProperty = new P<System.Single>(this, "Scale");
            _CurrentBackgroundProperty = new P<GameResourceViewModel>(this, "CurrentBackground");
            _CurrentGroundProperty = new P<GameResourceViewModel>(this, "CurrentGround");
            _Backgrounds = new ModelCollection<GameResourceViewModel>(this, "Backgrounds");
            _Effects = new ModelCollection<GameResourceViewModel>(this, "Effects");
            _Formations = new ModelCollection<GameResourceViewModel>(this, "Formations");
            _Skins = new ModelCollection<HeroSkinItemViewModel>(this, "Skins");
            _Heroes = new ModelCollection<HeroAnimationViewModel>(this, "Heroes");
            _Grounds = new ModelCollection<GameResourceViewModel>(this, "Grounds");
            _Frontgrounds = new ModelCollection<GameResourceViewModel>(this, "Frontgrounds");
        }
        
        /// <summary>
        /// Each Execute method sends a fresh, empty command. Whatever subscribes to the signal does
        /// the actual work.
        /// </summary>
        public virtual void ExecuteBattleReloadSkins() {
            BattleReloadSkins.OnNext(new BattleReloadSkinsCommand());
        }
        
        public virtual void ExecuteBattleSelectMonster() {
            BattleSelectMonster.OnNext(new BattleSelectMonsterCommand());
        }
        
        public virtual void ExecuteBattleBackHome() {
            BattleBackHome.OnNext(new BattleBackHomeCommand());
        }
        
        public virtual void ExecuteInitBackgroundParallax() {
            InitBackgroundParallax.OnNext(new InitBackgroundParallaxCommand());
        }
        
        /// <summary>
        /// Stepping waves only emits PrevWaveCommand or NextWaveCommand. Current and WaveCount are
        /// left untouched here.
        /// </summary>
        public virtual void ExecutePrevWave() {
            PrevWave.OnNext(new PrevWaveCommand());
        }
        
        public virtual void ExecuteNextWave() {
            NextWave.OnNext(new NextWaveCommand());
        }
        
        public virtual void ExecuteBattleToDetail() {
            BattleToDetail.OnNext(new BattleToDetailCommand());
        }
        
        /// <summary>
        /// Registers all seven commands after the base entries, in declaration order. Each uses
        /// typeof(void) because none carries an argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("BattleReloadSkins", BattleReloadSkins) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("BattleSelectMonster", BattleSelectMonster) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("BattleBackHome", BattleBackHome) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("InitBackgroundParallax", InitBackgroundParallax) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("PrevWave", PrevWave) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("NextWave", NextWave) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("BattleToDetail", BattleToDetail) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// The first flag is true for every entry that holds view models: the five current
        /// references and all seven collections. The second flag is true only for the collections.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_CurrentFormationProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentFrontgroundProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentEffectProperty, true, false, false, false));
            // Current, WaveCount and Scale hold an int or a float, and all four of their flags are
            // false.
            list.Add(new ViewModelPropertyInfo(_CurrentProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_WaveCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ScaleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentBackgroundProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentGroundProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_Backgrounds, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_Effects, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_Formations, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_Skins, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_Heroes, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_Grounds, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_Frontgrounds, true, true, false, false));
        }
    }
