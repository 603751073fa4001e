using System;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
public class UpgradeSuccessViewModel : UpgradeSuccessViewModelBase
    {
        public UpgradeSuccessViewModel(string id) : 
                base(id) {
        }

        #region Properties
        
	        		 /// <summary>
	        		 /// A plain callback, null unless set, so callers must check it before
	        		 /// invoking.
	        		 /// </summary>
	        		 public System.Action AfterClose;
        #endregion
   

    }
