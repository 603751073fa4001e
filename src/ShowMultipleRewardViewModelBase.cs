/*
 * Holds a collection of ShowMultipleRewardItemViewModel entries and a LoadRewardData signal, both
 * created in Bind. ExecuteLoadRewardData pushes an empty command into the signal, and the fill
 * methods register the signal and the collection with the base ViewModel.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
 public class ShowMultipleRewardViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        public ShowMultipleRewardViewModelBase(string id) : 
                base(id) {
        }

        #region Properties
        
 
	        private uFrame.MVVM.ViewModels.ModelCollection<ShowMultipleRewardItemViewModel> _RewardItems;

            public virtual uFrame.MVVM.ViewModels.ModelCollection<ShowMultipleRewardItemViewModel> RewardItems {
                get {
                        return _RewardItems;
                }
                set {
                        _RewardItems = value;
                }
            }

	        private uFrame.MVVM.ViewModels.Signal<LoadRewardDataCommand> _LoadRewardData;

            public virtual uFrame.MVVM.ViewModels.Signal<LoadRewardDataCommand> LoadRewardData {
                get {
                        return _LoadRewardData;
                }
                set {
                        _LoadRewardData = value;
                }
            }
        #endregion
   
        public override void Bind()
        {
            base.Bind();
             this.LoadRewardData = new uFrame.MVVM.ViewModels.Signal<LoadRewardDataCommand>(this);
             // The collection is built after the signal and replaced on every Bind, so items added
             // to an earlier collection are not in the new one.
             _RewardItems = new uFrame.MVVM.ViewModels.ModelCollection<ShowMultipleRewardItemViewModel>(this, "RewardItems");

        }

        public virtual void ExecuteLoadRewardData()
        {
            LoadRewardData.OnNext(new LoadRewardDataCommand()
                {

                });
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("LoadRewardData",  LoadRewardData){
                    ParameterType = typeof(void),
                   
                });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
           // Unlike the scalar cells in the item view model, this entry sets its first two flags
           // to true. It passes the field, so the entry is null if Bind has not run.
           list.Add(new ViewModelPropertyInfo(_RewardItems, true, true, false, false));
        }
    }
