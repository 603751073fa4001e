/*
 * Links the single load command of a character story menu view model to LoadCharacterStoryMenu, an
 * overridable method that does nothing here. Initialize calls the base first, then casts and wires
 * the command. The handler passes the command's sender along.
 */
using System;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace Zallero.Zip.Controllers {
    public class CharacterStoryMenuControllerBase : uFrame.MVVM.Controller {

        public CharacterStoryMenuControllerBase() {
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeCharacterStoryMenu(((CharacterStoryMenuViewModel)(viewModel)));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new CharacterStoryMenuViewModel(string.Empty);
        }
        
        public virtual void InitializeCharacterStoryMenu(CharacterStoryMenuViewModel viewModel) {
            viewModel.LoadCharacterStoryMenu.Action = LoadCharacterStoryMenuHandler;
        }

        public virtual void LoadCharacterStoryMenu(CharacterStoryMenuViewModel viewModel) {
        }
        
        public virtual void LoadCharacterStoryMenuHandler(LoadCharacterStoryMenuCommand command) {
            // The sender is cast with as, so a sender that is not a CharacterStoryMenuViewModel
            // arrives as null.
            this.LoadCharacterStoryMenu((command.Sender as CharacterStoryMenuViewModel));
        }
    }
}
