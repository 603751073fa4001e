using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
public class WebViewPopupViewModel : WebViewPopupViewModelBase
    {
        /// <summary>
        /// Adds nothing to the generated web popup base.
        /// </summary>
        public WebViewPopupViewModel(string id) : 
                base(id) {
        }

        #region Properties
        
        #endregion
   

    }
