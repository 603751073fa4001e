/*
 * Connects four commands of a chapter story menu view model to controller methods. Initialize
 * first runs the base setup, then casts to ChapterStoryMenuViewModel and assigns each command's
 * Action to a handler. Each handler casts the command's sender back to the menu view model and
 * calls a matching virtual method whose body is empty here, so the behaviour comes from
 * subclasses.
 */
using System;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace Zallero.Zip.Controllers {
    public class ChapterStoryMenuControllerBase : uFrame.MVVM.Controller {

        public ChapterStoryMenuControllerBase() {
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // This is a direct cast, so a view model of another type throws InvalidCastException
            // here instead of being wired.
            this.InitializeChapterStoryMenu(((ChapterStoryMenuViewModel)(viewModel)));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new ChapterStoryMenuViewModel(string.Empty);
        }
        
        public virtual void InitializeChapterStoryMenu(ChapterStoryMenuViewModel viewModel) {
            // Each line assigns rather than adds, replacing any Action the command already held,
            // so calling this twice on one view model still leaves one handler per command.
            viewModel.LoadChapterStoryMenu.Action = LoadChapterStoryMenuHandler;
            viewModel.ShowNextPartStory.Action = ShowNextPartStoryHandler;
            viewModel.AskForNextPartStory.Action = AskForNextPartStoryHandler;
            viewModel.ViewChapterStory.Action = ViewChapterStoryHandler;
        }

        public virtual void LoadChapterStoryMenu(ChapterStoryMenuViewModel viewModel) {
        }

        public virtual void ShowNextPartStory(ChapterStoryMenuViewModel viewModel) {
        }

        public virtual void AskForNextPartStory(ChapterStoryMenuViewModel viewModel) {
        }

        public virtual void ViewChapterStory(ChapterStoryMenuViewModel viewModel) {
        }
        
        public virtual void LoadChapterStoryMenuHandler(LoadChapterStoryMenuCommand command) {
            this.LoadChapterStoryMenu((command.Sender as ChapterStoryMenuViewModel));
        }

        public virtual void ShowNextPartStoryHandler(ShowNextPartStoryCommand command) {
            this.ShowNextPartStory((command.Sender as ChapterStoryMenuViewModel));
        }

        public virtual void AskForNextPartStoryHandler(AskForNextPartStoryCommand command) {
            this.AskForNextPartStory((command.Sender as ChapterStoryMenuViewModel));
        }

        public virtual void ViewChapterStoryHandler(ViewChapterStoryCommand command) {
            this.ViewChapterStory((command.Sender as ChapterStoryMenuViewModel));
        }
    }
}
