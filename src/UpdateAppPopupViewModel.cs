using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
public class UpdateAppPopupViewModel : UpdateAppPopupViewModelBase
    {
        /// <summary>
        /// Adds nothing; the whole popup state lives in the base class.
        /// </summary>
        public UpdateAppPopupViewModel(string id) : 
                base(id) {
        }

        #region Properties
        
        #endregion
   

    }
