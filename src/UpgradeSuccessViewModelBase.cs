/*
 * Holds Title and Content text cells and two signals, ConfirmUpgradeSuccess and HidePopUp, all
 * created in Bind. Each Execute method pushes a new, empty command into its signal, and the fill
 * methods register the two signals and two cells with the base ViewModel. The Title and Content
 * properties read and write the cells' Value, so Bind must run first.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
 public class UpgradeSuccessViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        public UpgradeSuccessViewModelBase(string id) : 
                base(id) {
        }

        #region Properties
        
 
	        private uFrame.MVVM.ViewModels.P<string> _TitleProperty;

            public virtual uFrame.MVVM.ViewModels.P<string> TitleProperty {
                get {
                        return _TitleProperty;
                }
                set {
                        _TitleProperty = value;
                }
            }

 
	        /// <summary>
	        /// Content, like Title, is a string cell with no length or null check on either.
	        /// </summary>
	        private uFrame.MVVM.ViewModels.P<string> _ContentProperty;

            public virtual uFrame.MVVM.ViewModels.P<string> ContentProperty {
                get {
                        return _ContentProperty;
                }
                set {
                        _ContentProperty = value;
                }
            }
            public virtual string Title {
                get { return TitleProperty.Value; }
                set { TitleProperty.Value = value; }
            }
            
            public virtual string Content {
                get { return ContentProperty.Value; }
                set { ContentProperty.Value = value; }
            }
	        private uFrame.MVVM.ViewModels.Signal<ConfirmUpgradeSuccessCommand> _ConfirmUpgradeSuccess;

            public virtual uFrame.MVVM.ViewModels.Signal<ConfirmUpgradeSuccessCommand> ConfirmUpgradeSuccess {
                get {
                        return _ConfirmUpgradeSuccess;
                }
                set {
                        _ConfirmUpgradeSuccess = value;
                }
            }

	        private uFrame.MVVM.ViewModels.Signal<HidePopUpCommand> _HidePopUp;

            public virtual uFrame.MVVM.ViewModels.Signal<HidePopUpCommand> HidePopUp {
                get {
                        return _HidePopUp;
                }
                set {
                        _HidePopUp = value;
                }
            }
        #endregion
   
        public override void Bind()
        {
            base.Bind();
             // Signals are created first, then cells. A repeated Bind swaps in new instances,
             // leaving earlier subscribers attached to objects this view model no longer uses.
             this.ConfirmUpgradeSuccess = new uFrame.MVVM.ViewModels.Signal<ConfirmUpgradeSuccessCommand>(this);
             this.HidePopUp = new uFrame.MVVM.ViewModels.Signal<HidePopUpCommand>(this);
             _TitleProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Title");
             _ContentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Content");

        }

        /// <summary>
        /// ConfirmUpgradeSuccess and HidePopUp are separate signals, so a subscriber to one does
        /// not receive commands sent through the other. The command carries no data.
        /// </summary>
        public virtual void ExecuteConfirmUpgradeSuccess()
        {
            ConfirmUpgradeSuccess.OnNext(new ConfirmUpgradeSuccessCommand()
                {

                });
        }

        public virtual void ExecuteHidePopUp()
        {
            HidePopUp.OnNext(new HidePopUpCommand()
                {

                });
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Both entries use typeof(void) because neither Execute method takes an argument, and
            // the registered names match the property names.
            list.Add(new ViewModelCommandInfo("ConfirmUpgradeSuccess",  ConfirmUpgradeSuccess){
                    ParameterType = typeof(void),
                   
                });
            list.Add(new ViewModelCommandInfo("HidePopUp",  HidePopUp){
                    ParameterType = typeof(void),
                   
                });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
           // Both cells register with every flag false, passing the fields, so the entries are
           // null if Bind has not run.
           list.Add(new ViewModelPropertyInfo(_TitleProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_ContentProperty, false, false, false, false));
        }
    }
