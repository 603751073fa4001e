using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
public class UnlockFeaturesViewModel : UnlockFeaturesViewModelBase
    {
        public UnlockFeaturesViewModel(string id) : 
                base(id) {
        }

        #region Properties
        
	        		 /// <summary>
	        		 /// A plain field, null until assigned, and separate from the reactive Type.
	        		 /// </summary>
	        		 public UnlockFeatureItem MasterFeatureItemData;
        #endregion
   

    }
