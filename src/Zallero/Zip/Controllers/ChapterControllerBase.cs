/*
 * Binds a chapter view model's select command to this controller. Initialize casts the view model
 * and wires the command. When the command fires, its handler passes the sender on to
 * SelectThisChapter, an overridable method that is empty here.
 */
using System;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace Zallero.Zip.Controllers {
    public class ChapterControllerBase : uFrame.MVVM.Controller {

        public ChapterControllerBase() {
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeChapter(((ChapterViewModel)(viewModel)));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new ChapterViewModel(string.Empty);
        }
        
        public virtual void InitializeChapter(ChapterViewModel viewModel) {
            viewModel.SelectThisChapter.Action = SelectThisChapterHandler;
        }

        public virtual void SelectThisChapter(ChapterViewModel viewModel) {
        }
        
        public virtual void SelectThisChapterHandler(SelectThisChapterCommand command) {
            // The as cast yields null when the command's sender is not a ChapterViewModel, so
            // overrides receive null rather than an exception.
            this.SelectThisChapter((command.Sender as ChapterViewModel));
        }
    }
}
