/*
 * Holds a collection of ButtonToggleViewModel tabs and two signals, OpenTab and ResetTab, all
 * created in Bind. ExecuteOpenTab puts the chosen tab in an OpenTabCommand's Argument and pushes
 * it into OpenTab, while ExecuteResetTab pushes an empty ResetTabCommand. FillCommands and
 * FillProperties register the two signals and the tab collection with the base ViewModel.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
 public class TabMenuViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        public TabMenuViewModelBase(string id) : 
                base(id) {
        }

        #region Properties
        
 
	        private uFrame.MVVM.ViewModels.ModelCollection<ButtonToggleViewModel> _Tabs;

            public virtual uFrame.MVVM.ViewModels.ModelCollection<ButtonToggleViewModel> Tabs {
                get {
                        return _Tabs;
                }
                set {
                        _Tabs = value;
                }
            }

	        private uFrame.MVVM.ViewModels.Signal<OpenTabCommand> _OpenTab;

            public virtual uFrame.MVVM.ViewModels.Signal<OpenTabCommand> OpenTab {
                get {
                        return _OpenTab;
                }
                set {
                        _OpenTab = value;
                }
            }

	        private uFrame.MVVM.ViewModels.Signal<ResetTabCommand> _ResetTab;

            public virtual uFrame.MVVM.ViewModels.Signal<ResetTabCommand> ResetTab {
                get {
                        return _ResetTab;
                }
                set {
                        _ResetTab = value;
                }
            }
        #endregion
   
        public override void Bind()
        {
            base.Bind();
             // Both signals are created before the Tabs collection. Reading OpenTab, ResetTab or
             // Tabs before Bind yields null.
             this.OpenTab = new uFrame.MVVM.ViewModels.Signal<OpenTabCommand>(this);
             this.ResetTab = new uFrame.MVVM.ViewModels.Signal<ResetTabCommand>(this);
             _Tabs = new uFrame.MVVM.ViewModels.ModelCollection<ButtonToggleViewModel>(this, "Tabs");

        }

        /// <summary>
        /// The argument is passed through unchecked, so a null tab, or one not held in Tabs, still
        /// reaches subscribers as the command's Argument.
        /// </summary>
        public virtual void ExecuteOpenTab(ButtonToggleViewModel argument)
        {
            OpenTab.OnNext(new OpenTabCommand()
                {
                    Argument = argument
                });
        }

        public virtual void ExecuteResetTab()
        {
            ResetTab.OnNext(new ResetTabCommand()
                {

                });
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType is typeof(ButtonToggleViewModel) here, matching the single argument
            // ExecuteOpenTab takes. ResetTab below uses typeof(void) because its Execute method
            // takes none.
            list.Add(new ViewModelCommandInfo("OpenTab",  OpenTab){
                    ParameterType = typeof(ButtonToggleViewModel),
                   
                });
            list.Add(new ViewModelCommandInfo("ResetTab",  ResetTab){
                    ParameterType = typeof(void),
                   
                });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
           list.Add(new ViewModelPropertyInfo(_Tabs, true, true, false, false));
        }
    }
