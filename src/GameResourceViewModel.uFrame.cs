/*
 * Holds one resource entry's state: a selection flag and a MasterResource, plus two commands that
 * take no argument. Each value is exposed twice: as a P<T> wrapper and as a plain accessor that
 * reads or writes the wrapper's Value. Bind must run before the plain accessors are used, because
 * the wrappers and signals stay null until then. The Execute methods push a new command into the
 * matching signal. FillCommands and FillProperties report these members to the ViewModel base
 * class by name.
 */
using uFrame.MVVM.ViewModels;

public class GameResourceViewModelBase : ViewModel {
        
        /// <summary>
        /// Wrapper for the selection flag; it is null until Bind creates it.
        /// </summary>
        P<System.Boolean> _IsSelectProperty;
        
        P<MasterResource> _ResourceProperty;
        
        /// <summary>
        /// Receives the SelectThisResourceCommand objects sent by ExecuteSelectThisResource.
        /// </summary>
        Signal<SelectThisResourceCommand> _SelectThisResource;
        
        Signal<ReloadGameResourceViewCommand> _ReloadGameResourceView;
        
        public GameResourceViewModelBase(string id) : 
                base(id) {
        }
        
        public virtual P<System.Boolean> IsSelectProperty {
            get {
                return _IsSelectProperty;
            }
            set {
                _IsSelectProperty = value;
            }
        }
        
        public virtual P<MasterResource> ResourceProperty {
            get {
                return _ResourceProperty;
            }
            set {
                _ResourceProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through the virtual IsSelectProperty getter, so a replaced wrapper is the one that
        /// is read. Used before Bind, it dereferences null and throws NullReferenceException.
        /// </summary>
        public virtual System.Boolean IsSelect {
            get {
                return IsSelectProperty.Value;
            }
            set {
                IsSelectProperty.Value = value;
            }
        }
        
        public virtual MasterResource Resource {
            get {
                return ResourceProperty.Value;
            }
            set {
                ResourceProperty.Value = value;
            }
        }
        
        public virtual Signal<SelectThisResourceCommand> SelectThisResource {
            get {
                return _SelectThisResource;
            }
            set {
                _SelectThisResource = value;
            }
        }
        
        public virtual Signal<ReloadGameResourceViewCommand> ReloadGameResourceView {
            get {
                return _ReloadGameResourceView;
            }
            set {
                _ReloadGameResourceView = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first. The name given to each P matches its plain accessor, for example
        /// "IsSelect" for IsSelect.
        /// </summary>
        public override void Bind() {
            base.Bind();
            SelectThisResource = new Signal<SelectThisResourceCommand>(this);
            ReloadGameResourceView = new Signal<ReloadGameResourceViewCommand>(this);
            _IsSelectProperty = new P<System.Boolean>(this, "IsSelect");
            _ResourceProperty = new P<MasterResource>(this, "Resource");
        }
        
        /// <summary>
        /// Each call sends a new, empty command object, so subscribers never share one instance
        /// between calls.
        /// </summary>
        public virtual void ExecuteSelectThisResource() {
            SelectThisResource.OnNext(new SelectThisResourceCommand());
        }
        
        public virtual void ExecuteReloadGameResourceView() {
            ReloadGameResourceView.OnNext(new ReloadGameResourceViewCommand());
        }
        
        /// <summary>
        /// base entries are added first. typeof(void) marks both commands as taking no argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("SelectThisResource", SelectThisResource) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ReloadGameResourceView", ReloadGameResourceView) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All four flags are false for the bool and the MasterResource. In the other view
            // models here, the first flag is true for entries that hold view models or
            // collections.
            list.Add(new ViewModelPropertyInfo(_IsSelectProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ResourceProperty, false, false, false, false));
        }
    }
