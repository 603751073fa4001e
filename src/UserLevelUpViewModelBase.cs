/*
 * Holds one text cell, TextTitle, and one signal, CloseUserLevelUp, both created in Bind.
 * ExecuteCloseUserLevelUp pushes a new, empty command into the signal, and the fill methods
 * register the signal and the cell with the base ViewModel.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
 public class UserLevelUpViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        public UserLevelUpViewModelBase(string id) : 
                base(id) {
        }

        #region Properties
        
 
	        private uFrame.MVVM.ViewModels.P<string> _TextTitleProperty;

            public virtual uFrame.MVVM.ViewModels.P<string> TextTitleProperty {
                get {
                        return _TextTitleProperty;
                }
                set {
                        _TextTitleProperty = value;
                }
            }
            /// <summary>
            /// Reads and writes the cell's Value through the virtual getter. Before Bind the cell
            /// is null and any access throws NullReferenceException.
            /// </summary>
            public virtual string TextTitle {
                get { return TextTitleProperty.Value; }
                set { TextTitleProperty.Value = value; }
            }
	        private uFrame.MVVM.ViewModels.Signal<CloseUserLevelUpCommand> _CloseUserLevelUp;

            public virtual uFrame.MVVM.ViewModels.Signal<CloseUserLevelUpCommand> CloseUserLevelUp {
                get {
                        return _CloseUserLevelUp;
                }
                set {
                        _CloseUserLevelUp = value;
                }
            }
        #endregion
   
        public override void Bind()
        {
            base.Bind();
             // The signal is created before the cell. Each Bind replaces both, so subscriptions to
             // earlier instances no longer receive anything.
             this.CloseUserLevelUp = new uFrame.MVVM.ViewModels.Signal<CloseUserLevelUpCommand>(this);
             _TextTitleProperty = new uFrame.MVVM.ViewModels.P<string>(this, "TextTitle");

        }

        public virtual void ExecuteCloseUserLevelUp()
        {
            CloseUserLevelUp.OnNext(new CloseUserLevelUpCommand()
                {

                });
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Registered with ParameterType typeof(void), matching ExecuteCloseUserLevelUp, which
            // takes no argument.
            list.Add(new ViewModelCommandInfo("CloseUserLevelUp",  CloseUserLevelUp){
                    ParameterType = typeof(void),
                   
                });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
           // The single cell registers with every flag false. The field is passed, so the entry is
           // null if Bind has not run.
           list.Add(new ViewModelPropertyInfo(_TextTitleProperty, false, false, false, false));
        }
    }
