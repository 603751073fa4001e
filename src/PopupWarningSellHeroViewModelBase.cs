/*
 * Extends the common confirm popup view model with two reactive decimal values, Price and Topaz.
 * Bind first lets the base set up its members, then creates one P<decimal> for each. The Price and
 * Topaz accessors read and write those objects' Value. FillProperties lists both after the base
 * entries with all four flags off, and no commands are added beyond the base's.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using System;
using System.Collections.Generic;
[uFrame.Attributes.ViewModel()]
public class @PopupWarningSellHeroViewModelBase : PopupConfirmCommonViewModel {
        
        /// <summary>
        /// decimal keeps amounts exact in base ten, unlike float or double; both backing objects
        /// stay null until Bind creates them.
        /// </summary>
        private uFrame.MVVM.ViewModels.@P<decimal> _PriceProperty;
        
        private uFrame.MVVM.ViewModels.@P<decimal> _TopazProperty;
        
        public @PopupWarningSellHeroViewModelBase(System.String id) : 
                base(id) {
        }
        
        public virtual uFrame.MVVM.ViewModels.@P<decimal> PriceProperty {
            get {
                return this._PriceProperty;
            }
            set {
                this._PriceProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@P<decimal> TopazProperty {
            get {
                return this._TopazProperty;
            }
            set {
                this._TopazProperty = value;
            }
        }
        
        /// <summary>
        /// Setting Price updates PriceProperty.Value so its subscribers see the change; reading or
        /// setting throws if Bind has not created the property.
        /// </summary>
        public virtual decimal Price {
            get {
                return PriceProperty.Value;
            }
            set {
                PriceProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Topaz works the same way through TopazProperty.Value.
        /// </summary>
        public virtual decimal Topaz {
            get {
                return TopazProperty.Value;
            }
            set {
                TopazProperty.Value = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            this._PriceProperty = new uFrame.MVVM.ViewModels.@P<decimal>(this, "Price");
            this._TopazProperty = new uFrame.MVVM.ViewModels.@P<decimal>(this, "Topaz");
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.@ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.@ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelPropertyInfo(this._PriceProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelPropertyInfo(this._TopazProperty, false, false, false, false));
        }
    }
