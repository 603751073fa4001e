/*
 * Binds the select command of a story view model to SelectThisStory, an empty virtual method.
 * Initialize runs the base setup, casts the view model and assigns the handler. The handler
 * forwards the command's sender after an as cast, so a sender of another type arrives as null.
 */
using System;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace Zallero.Zip.Controllers {
    public class StoryControllerBase : uFrame.MVVM.Controller {

        public StoryControllerBase() {
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeStory(((StoryViewModel)(viewModel)));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new StoryViewModel(string.Empty);
        }
        
        public virtual void InitializeStory(StoryViewModel viewModel) {
            // Assignment replaces any Action already on the command.
            viewModel.SelectThisStory.Action = SelectThisStoryHandler;
        }
        public virtual void SelectThisStory(StoryViewModel viewModel) {
        }
        
        public virtual void SelectThisStoryHandler(SelectThisStoryCommand command) {
            this.SelectThisStory((command.Sender as StoryViewModel));
        }
    }
}
