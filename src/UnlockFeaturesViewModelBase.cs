/*
 * Holds a single observable cell, Type, of UnlockFeatureType, created in Bind. The Type property
 * reads and writes the cell's Value and throws NullReferenceException before Bind. No commands are
 * declared, so FillCommands only forwards to the base, and FillProperties registers the one cell.
 */
using System;
using System.Collections.Generic;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
 public class UnlockFeaturesViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        public UnlockFeaturesViewModelBase(string id) : 
                base(id) {
        }

        #region Properties
        
 
	        private uFrame.MVVM.ViewModels.P<UnlockFeatureType> _TypeProperty;

            public virtual uFrame.MVVM.ViewModels.P<UnlockFeatureType> TypeProperty {
                get {
                        return _TypeProperty;
                }
                set {
                        _TypeProperty = value;
                }
            }
            public virtual UnlockFeatureType Type {
                get { return TypeProperty.Value; }
                set { TypeProperty.Value = value; }
            }
        #endregion
   
        public override void Bind()
        {
            base.Bind();
             // Each call replaces the cell, so anything subscribed to an earlier cell stops seeing
             // changes made through Type.
             _TypeProperty = new uFrame.MVVM.ViewModels.P<UnlockFeatureType>(this, "Type");

        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
           list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
        }
    }
