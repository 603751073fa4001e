/*
 * Holds one cell, Page, of MasterPage, and one Close signal, both created in Bind. ExecuteClose
 * pushes a new, empty CloseCommand into the signal, and the fill methods register the signal and
 * the cell with the base ViewModel.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
 public class WebViewPopupViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        public WebViewPopupViewModelBase(string id) : 
                base(id) {
        }

        #region Properties
        
 
	        private uFrame.MVVM.ViewModels.P<MasterPage> _PageProperty;

            public virtual uFrame.MVVM.ViewModels.P<MasterPage> PageProperty {
                get {
                        return _PageProperty;
                }
                set {
                        _PageProperty = value;
                }
            }
            /// <summary>
            /// Reads and writes the cell's Value with no null check; before Bind the cell itself is
            /// null and access throws NullReferenceException.
            /// </summary>
            public virtual MasterPage Page {
                get { return PageProperty.Value; }
                set { PageProperty.Value = value; }
            }
	        private uFrame.MVVM.ViewModels.Signal<CloseCommand> _Close;

            public virtual uFrame.MVVM.ViewModels.Signal<CloseCommand> Close {
                get {
                        return _Close;
                }
                set {
                        _Close = value;
                }
            }
        #endregion
   
        public override void Bind()
        {
            base.Bind();
             // Close is created before the Page cell. A second Bind replaces both, so subscribers
             // to the earlier instances stop receiving.
             this.Close = new uFrame.MVVM.ViewModels.Signal<CloseCommand>(this);
             _PageProperty = new uFrame.MVVM.ViewModels.P<MasterPage>(this, "Page");

        }

        public virtual void ExecuteClose()
        {
            Close.OnNext(new CloseCommand()
                {

                });
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType typeof(void) matches ExecuteClose, which takes no argument.
            list.Add(new ViewModelCommandInfo("Close",  Close){
                    ParameterType = typeof(void),
                   
                });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
           list.Add(new ViewModelPropertyInfo(_PageProperty, false, false, false, false));
        }
    }
