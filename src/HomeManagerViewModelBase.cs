/*
 * Reactive base for the home manager view model, with six named P<T> value wrappers and six
 * command signals that all stay null until Bind creates them. Callers read and write through the
 * plain accessors such as HasSequenceTask or MenuBar, which forward to each wrapper's Value. The
 * ExecuteX methods push a fresh command object into the matching signal for its subscribers.
 * FillCommands and FillProperties hand these members to uFrame as info records, so Bind has to run
 * first, or those records would wrap null members.
 */
using uFrame.MVVM;
using System.Collections.Generic;
using uFrame.Attributes;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
#pragma warning disable 1591
#pragma warning disable 0465
public class HomeManagerViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    /// <summary>
    /// Backing wrappers for the observable values. Each stays null until Bind, and FillProperties
    /// reads these fields directly instead of going through the virtual XProperty accessors.
    /// </summary>
    uFrame.MVVM.ViewModels.P<bool> _HasSequenceTaskProperty;
    uFrame.MVVM.ViewModels.P<LocationType> _LocationTypeProperty;
    uFrame.MVVM.ViewModels.P<System.Type> _ScreenTypeProperty;
    uFrame.MVVM.ViewModels.P<MenuBarViewModel> _MenuBarProperty;
    uFrame.MVVM.ViewModels.P<HomePageViewModel> _HomePageProperty;
    uFrame.MVVM.ViewModels.P<MailTextViewModel> _MailTextProperty;
    /// <summary>
    /// Command signals created in Bind; each ExecuteX method below pushes into exactly one of them.
    /// </summary>
    uFrame.MVVM.ViewModels.Signal<LoadHomeCommand> _LoadHome;
    uFrame.MVVM.ViewModels.Signal<UnloadHomeDoneCommand> _UnloadHomeDone;
    uFrame.MVVM.ViewModels.Signal<UnLoadHomeCommand> _UnLoadHome;
    uFrame.MVVM.ViewModels.Signal<LoadHomeEndCommand> _LoadHomeEnd;
    uFrame.MVVM.ViewModels.Signal<ToggleColorCameraCommand> _ToggleColorCamera;
    uFrame.MVVM.ViewModels.Signal<LoadHomeDoneCommand> _LoadHomeDone;
    #region Constructors
    public HomeManagerViewModelBase(string id) : base (id) {
    }
    #endregion
    #region Public Properties
        /// <summary>
        /// The setter replaces the whole P&lt;bool&gt; object, so code that already holds the old
        /// wrapper keeps reading and writing that one, not the new one.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<bool> HasSequenceTaskProperty {
            get {
                return _HasSequenceTaskProperty;
            }
            set {
                _HasSequenceTaskProperty = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.P<LocationType> LocationTypeProperty {
            get {
                return _LocationTypeProperty;
            }
            set {
                _LocationTypeProperty = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.P<System.Type> ScreenTypeProperty {
            get {
                return _ScreenTypeProperty;
            }
            set {
                _ScreenTypeProperty = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.P<MenuBarViewModel> MenuBarProperty {
            get {
                return _MenuBarProperty;
            }
            set {
                _MenuBarProperty = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.P<HomePageViewModel> HomePageProperty {
            get {
                return _HomePageProperty;
            }
            set {
                _HomePageProperty = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.P<MailTextViewModel> MailTextProperty {
            get {
                return _MailTextProperty;
            }
            set {
                _MailTextProperty = value;
            }
        }
        /// <summary>
        /// Forwards to HasSequenceTaskProperty.Value. Before Bind the wrapper is null, so reading
        /// or writing throws NullReferenceException unless the wrapper accessor is overridden.
        /// </summary>
        public virtual bool HasSequenceTask {
            get {
                return HasSequenceTaskProperty.Value;
            }
            set {
                HasSequenceTaskProperty.Value = value;;
            }
        }
        public virtual LocationType LocationType {
            get {
                return LocationTypeProperty.Value;
            }
            set {
                LocationTypeProperty.Value = value;;
            }
        }
        public virtual System.Type ScreenType {
            get {
                return ScreenTypeProperty.Value;
            }
            set {
                ScreenTypeProperty.Value = value;;
            }
        }
        /// <summary>
        /// MenuBar, HomePage and MailText hold child view models by reference inside P&lt;T&gt;,
        /// and these three are the entries FillProperties marks with the first flag.
        /// </summary>
        public virtual MenuBarViewModel MenuBar {
            get {
                return MenuBarProperty.Value;
            }
            set {
                MenuBarProperty.Value = value;;
            }
        }
        public virtual HomePageViewModel HomePage {
            get {
                return HomePageProperty.Value;
            }
            set {
                HomePageProperty.Value = value;;
            }
        }
        public virtual MailTextViewModel MailText {
            get {
                return MailTextProperty.Value;
            }
            set {
                MailTextProperty.Value = value;;
            }
        }
        /// <summary>
        /// Bind installs each signal through these virtual setters, so an override of a setter sees
        /// those assignments.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.Signal<LoadHomeCommand> LoadHome {
            get {
                return _LoadHome;
            }
            set {
                _LoadHome = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<UnloadHomeDoneCommand> UnloadHomeDone {
            get {
                return _UnloadHomeDone;
            }
            set {
                _UnloadHomeDone = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<UnLoadHomeCommand> UnLoadHome {
            get {
                return _UnLoadHome;
            }
            set {
                _UnLoadHome = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<LoadHomeEndCommand> LoadHomeEnd {
            get {
                return _LoadHomeEnd;
            }
            set {
                _LoadHomeEnd = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<ToggleColorCameraCommand> ToggleColorCamera {
            get {
                return _ToggleColorCamera;
            }
            set {
                _ToggleColorCamera = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<LoadHomeDoneCommand> LoadHomeDone {
            get {
                return _LoadHomeDone;
            }
            set {
                _LoadHomeDone = value;
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Calls base.Bind first, then builds all six signals through the virtual setters and
        /// writes all six value wrappers straight into their fields. A second call replaces every
        /// wrapper and signal with new instances, and any reference already held elsewhere stays on
        /// the old ones.
        /// </summary>
        public override void Bind() {
            base.Bind();
            LoadHome = new uFrame.MVVM.ViewModels.Signal<LoadHomeCommand>(this);
            UnloadHomeDone = new uFrame.MVVM.ViewModels.Signal<UnloadHomeDoneCommand>(this);
            UnLoadHome = new uFrame.MVVM.ViewModels.Signal<UnLoadHomeCommand>(this);
            LoadHomeEnd = new uFrame.MVVM.ViewModels.Signal<LoadHomeEndCommand>(this);
            ToggleColorCamera = new uFrame.MVVM.ViewModels.Signal<ToggleColorCameraCommand>(this);
            LoadHomeDone = new uFrame.MVVM.ViewModels.Signal<LoadHomeDoneCommand>(this);
            // Each wrapper's name string equals its plain accessor name, for example
            // "LocationType" for LocationType.
            _HasSequenceTaskProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "HasSequenceTask");
            _LocationTypeProperty = new uFrame.MVVM.ViewModels.P<LocationType>(this, "LocationType");
            _ScreenTypeProperty = new uFrame.MVVM.ViewModels.P<System.Type>(this, "ScreenType");
            _MenuBarProperty = new uFrame.MVVM.ViewModels.P<MenuBarViewModel>(this, "MenuBar");
            _HomePageProperty = new uFrame.MVVM.ViewModels.P<HomePageViewModel>(this, "HomePage");
            _MailTextProperty = new uFrame.MVVM.ViewModels.P<MailTextViewModel>(this, "MailText");
        }
        /// <summary>
        /// Method for executing the LoadHome command
        /// </summary>
        public virtual void ExecuteLoadHome() {
            // Each call builds a new LoadHomeCommand and pushes it to the LoadHome subscribers.
            // Before Bind the signal is null and the call throws. The other parameterless ExecuteX
            // methods here follow the same pattern.
            LoadHome.OnNext(new LoadHomeCommand());
        }
        /// <summary>
        /// Method for executing the UnloadHomeDone command
        /// </summary>
        public virtual void ExecuteUnloadHomeDone() {
            UnloadHomeDone.OnNext(new UnloadHomeDoneCommand());
        }
        /// <summary>
        /// Method for executing the UnLoadHome command
        /// </summary>
        public virtual void ExecuteUnLoadHome() {
            UnLoadHome.OnNext(new UnLoadHomeCommand());
        }
        /// <summary>
        /// Method for executing the LoadHomeEnd command
        /// </summary>
        public virtual void ExecuteLoadHomeEnd() {
            LoadHomeEnd.OnNext(new LoadHomeEndCommand());
        }
        /// <summary>
        /// Method for executing the ToggleColorCamera command
        /// </summary>
        public virtual void ExecuteToggleColorCamera(bool argument) {
            // The only command in this class with a payload: the bool is copied into
            // ToggleColorCameraCommand.Argument before publishing, so
            // ExecuteToggleColorCamera(false) emits one command whose Argument is false.
            ToggleColorCamera.OnNext(new ToggleColorCameraCommand(){Argument = argument});
        }
        /// <summary>
        /// Method for executing the LoadHomeDone command
        /// </summary>
        public virtual void ExecuteLoadHomeDone() {
            LoadHomeDone.OnNext(new LoadHomeDoneCommand());
        }
        #endregion
        /// <summary>
        /// Appends six records after the base entries, one per signal, each keyed by a literal
        /// name. Only ToggleColorCamera declares typeof(bool) as its parameter; the rest declare
        /// typeof(void). The names are string literals, so renaming a signal property does not
        /// update them.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadHome", LoadHome) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("UnloadHomeDone", UnloadHomeDone) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("UnLoadHome", UnLoadHome) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadHomeEnd", LoadHomeEnd) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ToggleColorCamera", ToggleColorCamera) {ParameterType = typeof(bool)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadHomeDone", LoadHomeDone) {ParameterType = typeof(void)});
        }
        /// <summary>
        /// Registers the six wrappers through their fields. The first flag is set only on the three
        /// view-model-typed values (MenuBar, HomePage, MailText), the third only on LocationType,
        /// and the second and fourth on none of them.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HasSequenceTaskProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_LocationTypeProperty, false, false, true, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ScreenTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MenuBarProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HomePageProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MailTextProperty, true, false, false, false));
        }
}
