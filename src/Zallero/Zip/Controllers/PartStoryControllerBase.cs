/*
 * Wires a part story view model's select and load commands to empty virtual methods. The load
 * handler forwards only the sender. The select handler forwards two values: the sender cast back
 * to PartStoryViewModel, and the command's Argument as the StoryViewModel parameter.
 */
using System;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace Zallero.Zip.Controllers {
    public class PartStoryControllerBase : uFrame.MVVM.Controller {

        public PartStoryControllerBase() {
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializePartStory(((PartStoryViewModel)(viewModel)));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new PartStoryViewModel(string.Empty);
        }
        
        public virtual void InitializePartStory(PartStoryViewModel viewModel) {
            viewModel.SelectPartStory.Action = SelectPartStoryHandler;
            viewModel.LoadPartStory.Action = LoadPartStoryHandler;
        }

        public virtual void LoadPartStory(PartStoryViewModel viewModel) {
        }
        
        public virtual void SelectPartStoryHandler(SelectPartStoryCommand command) {
            // Argument is passed on as is. The sender becomes null if it is not a
            // PartStoryViewModel.
            this.SelectPartStory((command.Sender as PartStoryViewModel), command.Argument);
        }

        public virtual void LoadPartStoryHandler(LoadPartStoryCommand command) {
            this.LoadPartStory((command.Sender as PartStoryViewModel));
        }

        public virtual void SelectPartStory(PartStoryViewModel viewModel, StoryViewModel arg) {
        }
    }
}
