/*
 * Holds an animation view model, a GachaResultStep state and a pack view model, plus four
 * commands, for uFrame MVVM bindings. Bind creates every signal and holder, and all of them are
 * null until it runs. SetupGachaConfirm is the only command that carries an argument. Its Execute
 * method copies the ObjectParam into the command's Argument, and FillCommands reports
 * typeof(ObjectParam) for it, while the other three report typeof(void). FillProperties marks the
 * two view-model holders with the first flag and State with the third.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class GachaResultViewModelBase : ViewModel {
        
        /// <summary>
        /// Holder for a child view model, not a plain value; FillProperties sets the first flag for
        /// it.
        /// </summary>
        private P<GachaAnimationViewModel> _GachaAnimationProperty;
        
        private P<GachaResultStep> _StateProperty;
        
        private P<GachaPackViewModel> _PackProperty;

		/// <summary>
		/// The only signal in this class whose command carries data, set through Argument by
		/// ExecuteSetupGachaConfirm.
		/// </summary>
		private Signal<SetupGachaConfirmCommand> _SetupGachaConfirm;
		
        private Signal<LoadGachaAnimationDoneCommand> _LoadGachaAnimationDone;
        
        private Signal<StartGachaCommand> _StartGacha;
        
        private Signal<ShowGachaResultCommand> _ShowGachaResult;
        
        public GachaResultViewModelBase(string id) : 
                base(id) {
        }

		/// <summary>
		/// Exposes the holder itself; its setter swaps the holder and leaves the current value
		/// unchanged.
		/// </summary>
		public virtual P<GachaAnimationViewModel> GachaAnimationProperty {
			get {
				return this._GachaAnimationProperty;
			}
			set {
				this._GachaAnimationProperty = value;
			}
		}
        
        public virtual P<GachaResultStep> StateProperty {
            get {
                return this._StateProperty;
            }
            set {
                this._StateProperty = value;
            }
        }
        
        public virtual P<GachaPackViewModel> PackProperty {
            get {
                return this._PackProperty;
            }
            set {
                this._PackProperty = value;
            }
        }
        
		public virtual GachaAnimationViewModel GachaAnimation {
			get {
				return this.GachaAnimationProperty.Value;
			}
			set {
				this.GachaAnimationProperty.Value = value;
			}
		}

        /// <summary>
        /// Shorthand for StateProperty.Value, the only holder registered with the third flag set.
        /// </summary>
        public virtual GachaResultStep State {
            get {
                return this.StateProperty.Value;
            }
            set {
                this.StateProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Reads and writes the pack view model through PackProperty.Value, so the holder must
        /// exist first.
        /// </summary>
        public virtual GachaPackViewModel Pack {
            get {
                return this.PackProperty.Value;
            }
            set {
                this.PackProperty.Value = value;
            }
        }
        
        public virtual Signal<SetupGachaConfirmCommand> SetupGachaConfirm {
            get {
                return this._SetupGachaConfirm;
            }
            set {
                this._SetupGachaConfirm = value;
            }
        }
        
        public virtual Signal<LoadGachaAnimationDoneCommand> LoadGachaAnimationDone {
            get {
                return this._LoadGachaAnimationDone;
            }
            set {
                this._LoadGachaAnimationDone = value;
            }
        }
        
        public virtual Signal<StartGachaCommand> StartGacha {
            get {
                return this._StartGacha;
            }
            set {
                this._StartGacha = value;
            }
        }
        
        public virtual Signal<ShowGachaResultCommand> ShowGachaResult {
            get {
                return this._ShowGachaResult;
            }
            set {
                this._ShowGachaResult = value;
            }
        }
        
        /// <summary>
        /// Signals are created through their setters first, then the three holders are written
        /// straight to their fields.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.SetupGachaConfirm = new Signal<SetupGachaConfirmCommand>(this);
            this.LoadGachaAnimationDone = new Signal<LoadGachaAnimationDoneCommand>(this);
            this.StartGacha = new Signal<StartGachaCommand>(this);
            this.ShowGachaResult = new Signal<ShowGachaResultCommand>(this);
            // Each name string equals its wrapper property name, for example "GachaAnimation", so
            // rename both together.
            this._GachaAnimationProperty = new P<GachaAnimationViewModel>(this, "GachaAnimation");        
			this._StateProperty = new P<GachaResultStep>(this, "State");
            this._PackProperty = new P<GachaPackViewModel>(this, "Pack");
        }
        
        /// <summary>
        /// Copies the argument into a new command's Argument before publishing it; a null argument
        /// is passed on unchanged.
        /// </summary>
        public virtual void ExecuteSetupGachaConfirm(ObjectParam argument) {
            this.SetupGachaConfirm.OnNext(new  SetupGachaConfirmCommand() { Argument= argument });
        }
        
        /// <summary>
        /// Publishes a new, empty command on every call; the next two Execute methods do the same
        /// for their signals.
        /// </summary>
        public virtual void ExecuteLoadGachaAnimationDone() {
            this.LoadGachaAnimationDone.OnNext(new LoadGachaAnimationDoneCommand());
        }
        
        public virtual void ExecuteStartGacha() {
            this.StartGacha.OnNext(new StartGachaCommand());
        }
        
        public virtual void ExecuteShowGachaResult() {
            this.ShowGachaResult.OnNext(new ShowGachaResultCommand());
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);            
			// The only entry whose ParameterType is not void, matching the argument taken by
			// ExecuteSetupGachaConfirm.
			list.Add(new ViewModelCommandInfo("SetupGachaConfirm", this.SetupGachaConfirm) { ParameterType = typeof(ObjectParam) });
            list.Add(new ViewModelCommandInfo("LoadGachaAnimationDone", this.LoadGachaAnimationDone) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("StartGacha", this.StartGacha) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("ShowGachaResult", this.ShowGachaResult) { ParameterType = typeof(void) });
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // The first flag is set for the two holders whose values are view models,
            // GachaAnimation and Pack.
            list.Add(new ViewModelPropertyInfo(this._GachaAnimationProperty, true, false, false, false));
            // State is the only entry here with the third flag set.
            list.Add(new ViewModelPropertyInfo(this._StateProperty, false, false, true, false));
			list.Add(new ViewModelPropertyInfo(this._PackProperty, true, false, false, false));
        }
    }
