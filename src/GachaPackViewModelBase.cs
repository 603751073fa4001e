/*
 * Wraps one UserGacha value and one SelectGachaPack command as a uFrame MVVM view model. Bind
 * creates the signal and the holder. Before Bind runs, UserGacha and ExecuteSelectGachaPack would
 * hit a null field and throw. FillCommands and FillProperties report both members to the framework
 * under the names used in Bind.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class GachaPackViewModelBase : ViewModel {
        
        private P<UserGacha> _UserGachaProperty;
        
        private Signal<SelectGachaPackCommand> _SelectGachaPack;
        
        public GachaPackViewModelBase(string id) : 
                base(id) {
        }
        
        public virtual P<UserGacha> UserGachaProperty {
            get {
                return this._UserGachaProperty;
            }
            set {
                this._UserGachaProperty = value;
            }
        }
        
        /// <summary>
        /// Shorthand for UserGachaProperty.Value. The property shares its name with its type, so
        /// inside this class UserGacha refers to this member.
        /// </summary>
        public virtual UserGacha UserGacha {
            get {
                return this.UserGachaProperty.Value;
            }
            set {
                this.UserGachaProperty.Value = value;
            }
        }
        
        public virtual Signal<SelectGachaPackCommand> SelectGachaPack {
            get {
                return this._SelectGachaPack;
            }
            set {
                this._SelectGachaPack = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            this.SelectGachaPack = new Signal<SelectGachaPackCommand>(this);
            // The name "UserGacha" matches the wrapper property, so rename both together.
            this._UserGachaProperty = new P<UserGacha>(this, "UserGacha");
        }
        
        /// <summary>
        /// Publishes a new, empty command on every call; before Bind the signal is null.
        /// </summary>
        public virtual void ExecuteSelectGachaPack() {
            this.SelectGachaPack.OnNext(new SelectGachaPackCommand());
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("SelectGachaPack", this.SelectGachaPack) { ParameterType = typeof(void) });
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All flags stay false for this holder.
            list.Add(new ViewModelPropertyInfo(this._UserGachaProperty, false, false, false, false));
        }
    }
