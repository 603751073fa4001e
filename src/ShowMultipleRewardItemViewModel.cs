/*
 * Adds a plain RewardData field to the generated base. It is null until assigned and, being a
 * field rather than a cell, raises no change notice.
 */
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
public class ShowMultipleRewardItemViewModel : ShowMultipleRewardItemViewModelBase
    {
        public ShowMultipleRewardItemViewModel(string id) : 
                base(id) {
        }

        #region Properties
        
	        		 public RecieveReward RewardData;
        #endregion
   

    }
