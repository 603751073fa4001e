/*
 * Routes the load and select commands of a character story view model to two empty virtual methods
 * that subclasses override. Initialize runs the base setup before casting and wiring. Each handler
 * recovers the view model from the command's sender.
 */
using System;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace Zallero.Zip.Controllers {
    public class CharacterStoryControllerBase : uFrame.MVVM.Controller {

        public CharacterStoryControllerBase() {
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeCharacterStory(((CharacterStoryViewModel)(viewModel)));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new CharacterStoryViewModel(string.Empty);
        }
        
        public virtual void InitializeCharacterStory(CharacterStoryViewModel viewModel) {
            // Both commands are set by assignment, which replaces any earlier Action.
            viewModel.LoadCharacterStory.Action = LoadCharacterStoryHandler;
            viewModel.SelectCharacterStory.Action = SelectCharacterStoryHandler;
        }

        public virtual void LoadCharacterStory(CharacterStoryViewModel viewModel) {
        }

        public virtual void SelectCharacterStory(CharacterStoryViewModel viewModel) {
        }
        
        public virtual void LoadCharacterStoryHandler(LoadCharacterStoryCommand command) {
            // If the sender is not a CharacterStoryViewModel, the as cast gives null and
            // LoadCharacterStory receives null.
            this.LoadCharacterStory((command.Sender as CharacterStoryViewModel));
        }

        public virtual void SelectCharacterStoryHandler(SelectCharacterStoryCommand command) {
            this.SelectCharacterStory((command.Sender as CharacterStoryViewModel));
        }
    }
}
