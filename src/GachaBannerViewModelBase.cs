/*
 * Carries one MasterGachaBanner value and one OpenThisBanner command for uFrame MVVM bindings.
 * Bind creates both of them, and before it runs the fields are null, so Banner and
 * ExecuteOpenThisBanner would throw. FillCommands and FillProperties then report the signal and
 * the holder to the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class GachaBannerViewModelBase : ViewModel {
        
		private P<MasterGachaBanner> _BannerProperty;
        
        private Signal<OpenThisBannerCommand> _OpenThisBanner;
        
        public GachaBannerViewModelBase(string id) : 
                base(id) {
        }
        
        public virtual P<MasterGachaBanner> BannerProperty {
            get {
                return this._BannerProperty;
            }
            set {
                this._BannerProperty = value;
            }
        }

		/// <summary>
		/// Reads and writes BannerProperty.Value, so Bind or the holder setter must have run first.
		/// </summary>
		public virtual MasterGachaBanner Banner {
            get {
                return this.BannerProperty.Value;
            }
            set {
                this.BannerProperty.Value = value;
            }
        }
        
        public virtual Signal<OpenThisBannerCommand> OpenThisBanner {
            get {
                return this._OpenThisBanner;
            }
            set {
                this._OpenThisBanner = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            this.OpenThisBanner = new Signal<OpenThisBannerCommand>(this);
            // The name "Banner" matches the wrapper property. The holder is written to the field
            // directly, while the signal above goes through its setter.
            this._BannerProperty = new P<MasterGachaBanner>(this, "Banner");
        }
        
        /// <summary>
        /// Publishes a new, empty command on every call.
        /// </summary>
        public virtual void ExecuteOpenThisBanner() {
            this.OpenThisBanner.OnNext(new OpenThisBannerCommand());
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // typeof(void) records that the command carries no argument.
            list.Add(new ViewModelCommandInfo("OpenThisBanner", this.OpenThisBanner) { ParameterType = typeof(void) });
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All flags stay false for this holder.
            list.Add(new ViewModelPropertyInfo(this._BannerProperty, false, false, false, false));
        }
    }
