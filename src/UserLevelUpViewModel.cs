/*
 * Adds plain fields for a level-up screen to the generated base. Unlike the base's cells they
 * raise no change notice; UserName starts as "???" and QuestName as empty.
 */
using System;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
public class UserLevelUpViewModel : UserLevelUpViewModelBase
    {
        public UserLevelUpViewModel(string id) : 
				base(id) {
        }

        #region Properties
        
				 public int UserLevel;

				 public string UserName = "???";

				 public int UserStimana;

				 public long IDImage;

				 public string QuestName = String.Empty;

				 public CongratulationType Type;
        #endregion
   

    }
