/*
 * Declares a view model with no properties or commands of its own. Bind, FillCommands and
 * FillProperties only delegate to the base ViewModel, so it exposes exactly what the base provides
 * and is the type QuestMenuViewModel extends.
 */
namespace MainRemakeDASO {
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel;
    using UnityEngine;

    public class QuestMenuViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        public QuestMenuViewModelBase(string id) : 
                base(id) {
        }
        
        public override void Bind() {
            base.Bind();
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
        }
    }
}
