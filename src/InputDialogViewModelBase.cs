/*
 * Holds four strings, one bool, a collection of input element view models and two commands for
 * uFrame MVVM bindings. Bind must run first, because it creates both signals, all five holders and
 * the Inputs collection, and every field is null before that. The value wrappers read and write
 * the Value of their holders. Each Execute method publishes a new, empty command. FillCommands and
 * FillProperties report the signals, the holders and the collection under the names given in Bind.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class InputDialogViewModelBase : ViewModel {
        
        /// <summary>
        /// The name TextSumit is used the same way in the field, the wrappers and the "TextSumit"
        /// string passed in Bind, so any rename must cover all of them.
        /// </summary>
        private P<string> _TextSumitProperty;
        
        /// <summary>
        /// The only holder with a bool value; FillProperties registers it with the same all-false
        /// flags as the strings.
        /// </summary>
        private P<bool> _LockUntilFinishInputProperty;
        
        private P<string> _MessageProperty;
        
        private P<string> _TitleProperty;
        
        private P<string> _TextCancelProperty;
        
        /// <summary>
        /// Collection of input element view models, null until Bind or the Inputs setter assigns
        /// it.
        /// </summary>
        private ModelCollection<InputElementViewModel> _Inputs;
        
        /// <summary>
        /// Signals stay null until Bind creates them through the setters below.
        /// </summary>
        private Signal<ReloadInputDialogCommand> _ReloadInputDialog;
        
        private Signal<SubmitAllInputCommand> _SubmitAllInput;
        
        public InputDialogViewModelBase(string id) : 
                base(id) {
        }
        
        public virtual P<string> TextSumitProperty {
            get {
                return this._TextSumitProperty;
            }
            set {
                this._TextSumitProperty = value;
            }
        }
        
        /// <summary>
        /// Exposes the holder itself; the setter replaces the holder object instead of writing its
        /// value.
        /// </summary>
        public virtual P<bool> LockUntilFinishInputProperty {
            get {
                return this._LockUntilFinishInputProperty;
            }
            set {
                this._LockUntilFinishInputProperty = value;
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
        
        public virtual P<string> TitleProperty {
            get {
                return this._TitleProperty;
            }
            set {
                this._TitleProperty = value;
            }
        }
        
        public virtual P<string> TextCancelProperty {
            get {
                return this._TextCancelProperty;
            }
            set {
                this._TextCancelProperty = value;
            }
        }
        
        /// <summary>
        /// Shorthand for TextSumitProperty.Value; the four wrappers below follow the same pattern
        /// for their holders.
        /// </summary>
        public virtual string TextSumit {
            get {
                return this.TextSumitProperty.Value;
            }
            set {
                this.TextSumitProperty.Value = value;
            }
        }
        
        public virtual bool LockUntilFinishInput {
            get {
                return this.LockUntilFinishInputProperty.Value;
            }
            set {
                this.LockUntilFinishInputProperty.Value = value;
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
        
        public virtual string Title {
            get {
                return this.TitleProperty.Value;
            }
            set {
                this.TitleProperty.Value = value;
            }
        }
        
        public virtual string TextCancel {
            get {
                return this.TextCancelProperty.Value;
            }
            set {
                this.TextCancelProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Inputs has no value wrapper, so callers add to or read the collection directly; the
        /// setter swaps the whole collection.
        /// </summary>
        public virtual ModelCollection<InputElementViewModel> Inputs {
            get {
                return this._Inputs;
            }
            set {
                this._Inputs = value;
            }
        }
        
        public virtual Signal<ReloadInputDialogCommand> ReloadInputDialog {
            get {
                return this._ReloadInputDialog;
            }
            set {
                this._ReloadInputDialog = value;
            }
        }
        
        public virtual Signal<SubmitAllInputCommand> SubmitAllInput {
            get {
                return this._SubmitAllInput;
            }
            set {
                this._SubmitAllInput = value;
            }
        }
        
        /// <summary>
        /// Signals are set through their virtual setters, while the holders and Inputs go straight
        /// to their fields.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.ReloadInputDialog = new Signal<ReloadInputDialogCommand>(this);
            this.SubmitAllInput = new Signal<SubmitAllInputCommand>(this);
            // Each name string equals its wrapper property name, so rename both together.
            this._TextSumitProperty = new P<string>(this, "TextSumit");
            this._LockUntilFinishInputProperty = new P<bool>(this, "LockUntilFinishInput");
            this._MessageProperty = new P<string>(this, "Message");
            this._TitleProperty = new P<string>(this, "Title");
            this._TextCancelProperty = new P<string>(this, "TextCancel");
            // Created last. FillProperties reads this field, so it has to have run before that
            // call.
            this._Inputs = new ModelCollection<InputElementViewModel>(this, "Inputs");
        }
        
        /// <summary>
        /// Publishes a new, empty command on every call; before Bind the signal is null and this
        /// throws.
        /// </summary>
        public virtual void ExecuteReloadInputDialog() {
            this.ReloadInputDialog.OnNext(new ReloadInputDialogCommand());
        }
        
        /// <summary>
        /// Publishes a new, empty SubmitAllInputCommand in the same way.
        /// </summary>
        public virtual void ExecuteSubmitAllInput() {
            this.SubmitAllInput.OnNext(new SubmitAllInputCommand());
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Both commands are registered with typeof(void), since neither carries an argument.
            list.Add(new ViewModelCommandInfo("ReloadInputDialog", this.ReloadInputDialog) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("SubmitAllInput", this.SubmitAllInput) { ParameterType = typeof(void) });
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._TextSumitProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LockUntilFinishInputProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MessageProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TitleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TextCancelProperty, false, false, false, false));
            // Inputs is the only entry here with the first two flags set, as a collection of view
            // models; the five holders above keep every flag false.
            list.Add(new ViewModelPropertyInfo(this._Inputs, true, true, false, false));
        }
    }
