/*
 * Adds ListRewardData to the generated base. It starts as an empty list rather than null, and it
 * is a plain field, separate from RewardItems and not observed.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
public class ShowMultipleRewardViewModel : ShowMultipleRewardViewModelBase
    {
        public ShowMultipleRewardViewModel(string id) : 
                base(id) {
        }

        #region Properties
        
	        		 public List<RecieveReward> ListRewardData = new List<RecieveReward>();
        #endregion
   

    }
