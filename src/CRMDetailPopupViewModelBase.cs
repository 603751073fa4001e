/*
 * A uFrame view model with no properties or commands of its own. Bind, FillCommands and
 * FillProperties each only call the base version, so this class adds nothing to the lists uFrame
 * builds from it. It exists as the layer the hand-written CRMDetailPopupViewModel derives from.
 */
using uFrame.MVVM;
using System.Collections.Generic;
using uFrame.Attributes;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
#pragma warning disable 1591
#pragma warning disable 0465
public class CRMDetailPopupViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    #region Constructors
    public CRMDetailPopupViewModelBase(string id) : base (id) {
    }
    #endregion
    #region Public Methods
        /// <summary>
        /// Forwards to the base Bind, because this class has no signals or wrappers to create.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
        #endregion
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
        }
}
