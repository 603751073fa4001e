using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
public class TabMenuViewModel : TabMenuViewModelBase
    {
        /// <summary>
        /// Adds CurrentTab, the tab last opened through OpenTab, to the generated tab menu base.
        /// </summary>
        public TabMenuViewModel(string id) : 
                base(id) {
        }

        #region Properties
        
	        		 public ButtonToggleViewModel CurrentTab;
        #endregion
   

    }
