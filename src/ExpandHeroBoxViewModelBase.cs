/*
 * Holds six string values and three commands for a uFrame MVVM view model. Bind must run before
 * anything else touches the instance, because it creates every signal and every P<string> holder.
 * Until then each field is null, so the string wrappers and the Execute methods would throw. Each
 * string wrapper reads or writes the Value of its holder. Each Execute method publishes a new
 * command object through its signal. FillCommands and FillProperties then describe those same
 * signals and holders to the framework, reading the fields as they stand at the time of the call.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class ExpandHeroBoxViewModelBase : ViewModel {
        
        /// <summary>
        /// Backing holder for Ruby, null until Bind or the RubyProperty setter assigns it; the
        /// other five holders below follow the same rule.
        /// </summary>
        private P<string> _RubyProperty;
        
        private P<string> _NextProperty;
        
        private P<string> _MaxBoxProperty;
        
        private P<string> _CurrentProperty;
        
        private P<string> _TitleProperty;
        
        private P<string> _MessageProperty;
        
        /// <summary>
        /// Signal fields stay null until Bind creates them through the virtual setters further
        /// down.
        /// </summary>
        private Signal<CancelExpandHeroCommand> _CancelExpandHero;
        
        private Signal<ReloadPageExpandHeroCommand> _ReloadPageExpandHero;
        
        private Signal<OkExpandHeroCommand> _OkExpandHero;
        
        public ExpandHeroBoxViewModelBase(string id) : 
                base(id) {
        }
        
        /// <summary>
        /// Exposes the holder itself so a binding can subscribe to it. The setter swaps the whole
        /// holder rather than its value, and FillProperties reads the field, so it reports
        /// whichever holder is current.
        /// </summary>
        public virtual P<string> RubyProperty {
            get {
                return this._RubyProperty;
            }
            set {
                this._RubyProperty = value;
            }
        }
        
        public virtual P<string> NextProperty {
            get {
                return this._NextProperty;
            }
            set {
                this._NextProperty = value;
            }
        }
        
        public virtual P<string> MaxBoxProperty {
            get {
                return this._MaxBoxProperty;
            }
            set {
                this._MaxBoxProperty = value;
            }
        }
        
        public virtual P<string> CurrentProperty {
            get {
                return this._CurrentProperty;
            }
            set {
                this._CurrentProperty = value;
            }
        }
        
        public virtual P<string> TitleProperty {
            get {
                return this._TitleProperty;
            }
            set {
                this._TitleProperty = value;
            }
        }
        
        public virtual P<string> MessageProperty {
            get {
                return this._MessageProperty;
            }
            set {
                this._MessageProperty = value;
            }
        }
        
        /// <summary>
        /// Shorthand for RubyProperty.Value, read through the virtual holder property, so an
        /// override of RubyProperty changes where this reads and writes; the five wrappers below
        /// work the same way.
        /// </summary>
        public virtual string Ruby {
            get {
                return this.RubyProperty.Value;
            }
            set {
                this.RubyProperty.Value = value;
            }
        }
        
        public virtual string Next {
            get {
                return this.NextProperty.Value;
            }
            set {
                this.NextProperty.Value = value;
            }
        }
        
        public virtual string MaxBox {
            get {
                return this.MaxBoxProperty.Value;
            }
            set {
                this.MaxBoxProperty.Value = value;
            }
        }
        
        public virtual string Current {
            get {
                return this.CurrentProperty.Value;
            }
            set {
                this.CurrentProperty.Value = value;
            }
        }
        
        public virtual string Title {
            get {
                return this.TitleProperty.Value;
            }
            set {
                this.TitleProperty.Value = value;
            }
        }
        
        public virtual string Message {
            get {
                return this.MessageProperty.Value;
            }
            set {
                this.MessageProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Exposes the signal so views can subscribe; ExecuteCancelExpandHero publishes on
        /// whichever signal this returns at call time.
        /// </summary>
        public virtual Signal<CancelExpandHeroCommand> CancelExpandHero {
            get {
                return this._CancelExpandHero;
            }
            set {
                this._CancelExpandHero = value;
            }
        }
        
        public virtual Signal<ReloadPageExpandHeroCommand> ReloadPageExpandHero {
            get {
                return this._ReloadPageExpandHero;
            }
            set {
                this._ReloadPageExpandHero = value;
            }
        }
        
        public virtual Signal<OkExpandHeroCommand> OkExpandHero {
            get {
                return this._OkExpandHero;
            }
            set {
                this._OkExpandHero = value;
            }
        }
        
        /// <summary>
        /// Creates every signal and holder. All wrappers, Execute methods and Fill methods depend
        /// on this having run.
        /// </summary>
        public override void Bind() {
            // The base runs first, so its own setup is complete before this class adds its
            // members.
            base.Bind();
            // Signals are assigned through their virtual setters, while the string holders below
            // are written straight to the backing fields and skip their setters.
            this.CancelExpandHero = new Signal<CancelExpandHeroCommand>(this);
            this.ReloadPageExpandHero = new Signal<ReloadPageExpandHeroCommand>(this);
            this.OkExpandHero = new Signal<OkExpandHeroCommand>(this);
            // Each name string equals its wrapper property name, for example "Ruby" for Ruby, so
            // rename both together.
            this._RubyProperty = new P<string>(this, "Ruby");
            this._NextProperty = new P<string>(this, "Next");
            this._MaxBoxProperty = new P<string>(this, "MaxBox");
            this._CurrentProperty = new P<string>(this, "Current");
            this._TitleProperty = new P<string>(this, "Title");
            this._MessageProperty = new P<string>(this, "Message");
        }
        
        /// <summary>
        /// Builds a new, empty command on every call and passes it to the signal's OnNext; before
        /// Bind the signal is null and this throws.
        /// </summary>
        public virtual void ExecuteCancelExpandHero() {
            this.CancelExpandHero.OnNext(new CancelExpandHeroCommand());
        }
        
        public virtual void ExecuteReloadPageExpandHero() {
            this.ReloadPageExpandHero.OnNext(new ReloadPageExpandHeroCommand());
        }
        
        public virtual void ExecuteOkExpandHero() {
            this.OkExpandHero.OnNext(new OkExpandHeroCommand());
        }
        
        /// <summary>
        /// Base entries come first, then one entry per signal under the same name as its property;
        /// typeof(void) records that none of the three takes an argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("CancelExpandHero", this.CancelExpandHero) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("ReloadPageExpandHero", this.ReloadPageExpandHero) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("OkExpandHero", this.OkExpandHero) { ParameterType = typeof(void) });
        }
        
        /// <summary>
        /// Registers the six string holders by field. All four flags stay false here, unlike the
        /// view-model and collection entries elsewhere in the document, which set the first flags.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._RubyProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NextProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MaxBoxProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CurrentProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TitleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MessageProperty, false, false, false, false));
        }
    }
