/*
 * Hooks the click command of a hero category view model to ClickThisCategory, an empty virtual
 * method. Initialize runs the base setup, casts the view model and assigns the handler. The
 * handler casts the command's sender back before forwarding it.
 */
using System;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace Zallero.Zip.Controllers {
    public class HeroCategoryControllerBase : uFrame.MVVM.Controller {

        public HeroCategoryControllerBase() {
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeHeroCategory(((HeroCategoryViewModel)(viewModel)));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new HeroCategoryViewModel(string.Empty);
        }
        
        public virtual void InitializeHeroCategory(HeroCategoryViewModel viewModel) {
            viewModel.ClickThisCategory.Action = ClickThisCategoryHandler;
        }

        public virtual void ClickThisCategory(HeroCategoryViewModel viewModel) {
        }
        
        public virtual void ClickThisCategoryHandler(ClickThisCategoryCommand command) {
            // The as cast produces null when the sender is not a HeroCategoryViewModel.
            this.ClickThisCategory((command.Sender as HeroCategoryViewModel));
        }
    }
}
