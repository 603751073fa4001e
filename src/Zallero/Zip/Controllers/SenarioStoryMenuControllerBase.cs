/*
 * Connects the ShowChapterStory and LoadSenarioMenu commands of a SenarioStoryMenuViewModel to two
 * empty virtual methods. Initialize runs the base setup first, then casts the view model and
 * assigns each command's Action. Each handler casts the command's sender back with as and calls
 * the matching method.
 */
using System;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace Zallero.Zip.Controllers {
    public class SenarioStoryMenuControllerBase : uFrame.MVVM.Controller {

        public SenarioStoryMenuControllerBase() {
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // This is a direct cast, so any other view model type throws InvalidCastException
            // before either command is wired.
            this.InitializeSenarioStoryMenu(((SenarioStoryMenuViewModel)(viewModel)));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new SenarioStoryMenuViewModel(string.Empty);
        }
        
        public virtual void InitializeSenarioStoryMenu(SenarioStoryMenuViewModel viewModel) {
            viewModel.ShowChapterStory.Action = ShowChapterStoryHandler;
            viewModel.LoadSenarioMenu.Action = LoadSenarioMenuHandler;
        }

        public virtual void ShowChapterStory(SenarioStoryMenuViewModel viewModel) {
        }

        public virtual void LoadSenarioMenu(SenarioStoryMenuViewModel viewModel) {
        }
        
        public virtual void ShowChapterStoryHandler(ShowChapterStoryCommand command) {
            this.ShowChapterStory((command.Sender as SenarioStoryMenuViewModel));
        }

        public virtual void LoadSenarioMenuHandler(LoadSenarioMenuCommand command) {
            this.LoadSenarioMenu((command.Sender as SenarioStoryMenuViewModel));
        }
    }
}
