/*
 * Controller base for StoryMenuViewModel that wires no commands. Initialize only runs the base
 * setup and casts the view model, which throws for other types. CreateEmpty returns a new view
 * model built with an empty string.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace Zallero.Zip.Controllers {
    public class StoryMenuControllerBase : uFrame.MVVM.Controller {

        public StoryMenuControllerBase() {
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeStoryMenu(((StoryMenuViewModel)(viewModel)));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new StoryMenuViewModel(string.Empty);
        }
        
        public virtual void InitializeStoryMenu(StoryMenuViewModel viewModel) {
        }
    }
}
