/*
 * Holds the observable state of a layer manager: a location type, the current popup and screen as
 * System.Type values, cover flags with two cover indices, a task list, and five command signals.
 * The constructor only hands the id to the base class, and Bind creates every wrapper, signal and
 * the Tasks collection. The plain accessors such as LocationType or PopupCover read and write the
 * Value of whichever wrapper is current. The Execute methods push command objects onto the
 * signals, and FillCommands and FillProperties list the signals and wrappers by name for the base
 * ViewModel. Bind must run before any of these, since until then every field is null.
 */
using uFrame.MVVM.ViewModels;
#pragma warning disable 414
/// <summary>
/// Represents the viewmodel for a LayerManager
/// </summary>
public class LayerManagerViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Backing wrapper for LocationType, null until Bind assigns a P&lt;LocationType&gt;
        /// created with the name "LocationType"; the other P fields below follow the same pattern
        /// with their own names.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<LocationType> _LocationTypeProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _HasSequenceTaskProperty;

        /// <summary>
        /// Popup and screen state is kept as a System.Type, not as an instance of that type.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<System.Type> _CurrentPopupProperty;

        private uFrame.MVVM.ViewModels.P<System.Type> _CurrentScreenProperty;

        private uFrame.MVVM.ViewModels.P<bool> _ScreenCoverProperty;

        private uFrame.MVVM.ViewModels.P<bool> _PopupCoverProperty;

        private uFrame.MVVM.ViewModels.P<bool> _SystemCoverProperty;

        /// <summary>
        /// The two index wrappers hold plain ints; nothing in this class checks their range, so any
        /// value, negative included, is stored as given.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _SystemCoverIndexProperty;

        private uFrame.MVVM.ViewModels.P<int> _PopupCoverIndexProperty;

        /// <summary>
        /// List of LayerCommand items, created in Bind under the name "Tasks"; unlike the P fields
        /// it has no Value accessor of its own.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<LayerCommand> _Tasks;

        /// <summary>
        /// Signal fields are null until Bind creates them, so the Execute methods and FillCommands
        /// need Bind to have run first.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<CloseToolTipCommand> _CloseToolTip;

        private uFrame.MVVM.ViewModels.Signal<OpenToolTipCommand> _OpenToolTip;

        private uFrame.MVVM.ViewModels.Signal<ProcessScheduleTasksCommand> _ProcessScheduleTasks;

        private uFrame.MVVM.ViewModels.Signal<PreloadCommonScreenCommand> _PreloadCommonScreen;

    private uFrame.MVVM.ViewModels.Signal<ClickBackLayerCommand> _ClickBackLayer;

        /// <summary>
        /// Passes only the id to the base class; no field is created here, which leaves all of them
        /// null until Bind.
        /// </summary>
        public LayerManagerViewModelBase(string id) : 
                base(id) {
        }

        /// <summary>
        /// The setter swaps the wrapper object itself rather than its Value; the plain LocationType
        /// accessor then reads and writes the newly assigned wrapper.
        /// </summary>
        public virtual P<LocationType> LocationTypeProperty {
            get {
                return _LocationTypeProperty;
            }
            set {
                _LocationTypeProperty = value;
            }
        }

        public virtual P<bool> HasSequenceTaskProperty
        {
            get
            {
                return _HasSequenceTaskProperty;
            }
            set
            {
                _HasSequenceTaskProperty = value;
            }
        }

        public virtual P<System.Type> CurrentPopupProperty {
            get {
                return _CurrentPopupProperty;
            }
            set {
                _CurrentPopupProperty = value;
            }
        }

        public virtual P<System.Type> CurrentScreenProperty {
            get {
                return _CurrentScreenProperty;
            }
            set {
                _CurrentScreenProperty = value;
            }
        }

        public virtual P<bool> ScreenCoverProperty {
            get {
                return _ScreenCoverProperty;
            }
            set {
                _ScreenCoverProperty = value;
            }
        }

        public virtual P<bool> PopupCoverProperty {
            get {
                return _PopupCoverProperty;
            }
            set {
                _PopupCoverProperty = value;
            }
        }

        public virtual P<bool> SystemCoverProperty {
            get {
                return _SystemCoverProperty;
            }
            set {
                _SystemCoverProperty = value;
            }
        }

        public virtual P<int> SystemCoverIndexProperty
        {
            get
            {
                return _SystemCoverIndexProperty;
            }
            set
            {
                _SystemCoverIndexProperty = value;
            }
        }

        public virtual P<int> PopupCoverIndexProperty
        {
            get
            {
                return _PopupCoverIndexProperty;
            }
            set
            {
                _PopupCoverIndexProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes through LocationTypeProperty.Value, so it throws NullReferenceException
        /// if Bind has not run or the wrapper was set to null; every plain accessor below behaves
        /// this way.
        /// </summary>
        public virtual LocationType LocationType {
            get {
                return LocationTypeProperty.Value;
            }
            set {
                LocationTypeProperty.Value = value;
            }
        }

        public virtual bool HasSequenceTask
        {
            get
            {
                return HasSequenceTaskProperty.Value;
            }
            set
            {
                HasSequenceTaskProperty.Value = value;
            }
        }

        public virtual System.Type CurrentPopup {
            get {
                return CurrentPopupProperty.Value;
            }
            set {
                CurrentPopupProperty.Value = value;
            }
        }

        public virtual System.Type CurrentScreen {
            get {
                return CurrentScreenProperty.Value;
            }
            set {
                CurrentScreenProperty.Value = value;
            }
        }

        public virtual bool ScreenCover {
            get {
                return ScreenCoverProperty.Value;
            }
            set {
                ScreenCoverProperty.Value = value;
            }
        }

        public virtual bool PopupCover {
            get {
                return PopupCoverProperty.Value;
            }
            set {
                PopupCoverProperty.Value = value;
            }
        }

        public virtual bool SystemCover {
            get {
                return SystemCoverProperty.Value;
            }
            set {
                SystemCoverProperty.Value = value;
            }
        }

        public virtual int SystemCoverIndex
        {
            get
            {
                return SystemCoverIndexProperty.Value;
            }
            set
            {
                SystemCoverIndexProperty.Value = value;
            }
        }

        public virtual int PopupCoverIndex
        {
            get
            {
                return PopupCoverIndexProperty.Value;
            }
            set
            {
                PopupCoverIndexProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Replacing the collection here does not update the entry FillProperties added, since that
        /// entry was built from the object held at the time.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.ModelCollection<LayerCommand> Tasks {
            get {
                return _Tasks;
            }
            set {
                _Tasks = value;
            }
        }
        
        /// <summary>
        /// Bind overwrites whatever signal was assigned here earlier, so a signal set before Bind
        /// does not survive it.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.Signal<CloseToolTipCommand> CloseToolTip {
            get {
                return _CloseToolTip;
            }
            set {
                _CloseToolTip = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<OpenToolTipCommand> OpenToolTip {
            get {
                return _OpenToolTip;
            }
            set {
                _OpenToolTip = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<ProcessScheduleTasksCommand> ProcessScheduleTasks {
            get {
                return _ProcessScheduleTasks;
            }
            set {
                _ProcessScheduleTasks = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.Signal<PreloadCommonScreenCommand> PreloadCommonScreen
        {
            get
            {
                return _PreloadCommonScreen;
            }
            set
            {
                _PreloadCommonScreen = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.Signal<ClickBackLayerCommand> ClickBackLayer
    {
        get
        {
            return _ClickBackLayer;
        }
        set
        {
            _ClickBackLayer = value;
        }
    }

        /// <summary>
        /// base.Bind runs before any field of this class is created; calling Bind again builds
        /// fresh signals, wrappers and a fresh Tasks collection, replacing the earlier objects.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.CloseToolTip = new uFrame.MVVM.ViewModels.Signal<CloseToolTipCommand>(this);
            this.OpenToolTip = new uFrame.MVVM.ViewModels.Signal<OpenToolTipCommand>(this);
            this.ProcessScheduleTasks = new uFrame.MVVM.ViewModels.Signal<ProcessScheduleTasksCommand>(this);
            this.PreloadCommonScreen = new uFrame.MVVM.ViewModels.Signal<PreloadCommonScreenCommand>(this);
            this.ClickBackLayer = new uFrame.MVVM.ViewModels.Signal<ClickBackLayerCommand>(this);
            // Each name string matches the plain accessor that reads the wrapper, e.g.
            // "LocationType" for LocationType and "PopupCoverIndex" for PopupCoverIndex.
            this._LocationTypeProperty = new P<LocationType>(this, "LocationType");
            this._HasSequenceTaskProperty = new P<bool>(this, "HasSequenceTask");
            this._CurrentPopupProperty = new P<System.Type>(this, "CurrentPopup");
            this._CurrentScreenProperty = new P<System.Type>(this, "CurrentScreen");
            this._ScreenCoverProperty = new P<bool>(this, "ScreenCover");
            this._PopupCoverProperty = new P<bool>(this, "PopupCover");
            this._SystemCoverProperty = new P<bool>(this, "SystemCover");
            this._SystemCoverIndexProperty = new P<int>(this, "SystemCoverIndex");
            this._PopupCoverIndexProperty = new P<int>(this, "PopupCoverIndex");
            this._Tasks = new uFrame.MVVM.ViewModels.ModelCollection<LayerCommand>(this, "Tasks");
        }

        /// <summary>
        /// Signals an VM Event
        /// </summary>
        public virtual void ExecuteProcessScheduleTasks() {
            // A new, empty ProcessScheduleTasksCommand is built on each call, so two calls emit
            // two distinct objects.
            ProcessScheduleTasks.OnNext(new ProcessScheduleTasksCommand());
        }

        /// <summary>
        /// Signals an VM Event
        /// </summary>
        public virtual void ExecutePreloadCommonScreen(uFrame.MVVM.ViewModels.ViewModel argument) {
            // The caller's view model, null included, is stored as the command's Argument without
            // any check.
            PreloadCommonScreen.OnNext(new PreloadCommonScreenCommand(){ Argument = argument });
        }

    public virtual void ExecuteClickBackLayer()
    {
        // Like ExecuteProcessScheduleTasks, it builds its own empty command, because the signal is
        // registered with no parameter.
        ClickBackLayer.OnNext(new ClickBackLayerCommand());
    }

        /// <summary>
        /// Signals an VM Event
        /// </summary>
        public virtual void Execute(CloseToolTipCommand argument) {
            // The caller's command object is passed to the signal unchanged, unlike the
            // parameterless Execute methods, which build their own.
            CloseToolTip.OnNext(argument);
        }

        /// <summary>
        /// Signals an VM Event
        /// </summary>
        public virtual void Execute(OpenToolTipCommand argument) {
            OpenToolTip.OnNext(argument);
        }

        /// <summary>
        /// Base entries come first, then the five signals of this class, each paired with the type
        /// of value its caller supplies.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("CloseToolTip", this.CloseToolTip) {ParameterType=typeof(CloseToolTipCommand)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OpenToolTip", this.OpenToolTip) {ParameterType=typeof(OpenToolTipCommand)});
            // typeof(void) marks this command as taking no parameter, matching
            // ExecuteProcessScheduleTasks, which takes no argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ProcessScheduleTasks", this.ProcessScheduleTasks) { ParameterType=typeof(void)});
            // The parameter type is ViewModel, the type ExecutePreloadCommonScreen accepts, even
            // though the signal itself carries a PreloadCommonScreenCommand that wraps it.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("PreloadCommonScreen", this.PreloadCommonScreen) { ParameterType = typeof(uFrame.MVVM.ViewModels.ViewModel) });
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ClickBackLayer", this.ClickBackLayer) { ParameterType = typeof(void) });
        }

        /// <summary>
        /// Reads the private fields directly, so the entries hold the objects current at the time
        /// of the call, and null if Bind has not yet run.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // LocationType is the only entry with its third flag set to true.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._LocationTypeProperty, false, false, true, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HasSequenceTaskProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._CurrentPopupProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._CurrentScreenProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ScreenCoverProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PopupCoverProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SystemCoverProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SystemCoverIndexProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PopupCoverIndexProperty, false, false, false, false));
            // Tasks is the only entry with its second flag set to true; all other entries pass
            // false for every flag except the LocationType case above.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._Tasks, false, true, false, false));
        }
    }
#pragma warning restore 414
