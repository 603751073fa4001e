/*
 * Builds the scenario menu's chapter list and opens the story popup for a chapter. LoadSenarioMenu
 * disposes any earlier reload and runs LoadComponents as a coroutine. That coroutine clears the
 * chapters, waits for end of frame, adds one chapter view model per unlocked documentary and
 * selects the first. Selection goes through OnSelectChapter, which flags exactly one chapter and
 * stores it as CurrentChapter. ShowChapterStory then publishes a popup command for that chapter's
 * documentary.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Zallero.Zip.Controllers;

public class SenarioStoryMenuController : SenarioStoryMenuControllerBase
{
    public override void LoadSenarioMenu(SenarioStoryMenuViewModel viewModel)
    {
        base.LoadSenarioMenu(viewModel);

        // The previous subscription is disposed first, so a repeated load does not leave the
        // earlier coroutine subscription in place.
        Utilities.Dispose(viewModel.ReloadDisposable);
        viewModel.ReloadDisposable = Observable
            .FromCoroutine(() => LoadComponents(viewModel))
            .Subscribe(i => { }, () => { });
    }

    private IEnumerator LoadComponents(SenarioStoryMenuViewModel viewModel)
    {
        Utilities.ClearListViewModel(viewModel.Chapters);
        yield return new WaitForEndOfFrame();

        var listDocument = Service<DocumentaryService>.Instance.GetListMissionDocumentary();
        foreach (var document in listDocument)
        {
            if (Service<DocumentaryService>.Instance.CheckUnlockDocumentary(document))
            {
                var model = this.CreateViewModel<ChapterViewModel>(null);
                model.Documentary = document;
                viewModel.Chapters.Add(model);
                // Each chapter's select command is routed back to this menu, which holds the
                // shared selection state.
                model.SelectThisChapter.Subscribe(com => OnSelectChapter(viewModel, com.Sender as ChapterViewModel));
            }
        }
        if (viewModel.Chapters.Count > 0)
        {
            // Selecting the first chapter gives a non-empty list a CurrentChapter straight away;
            // an empty list leaves it unchanged.
            viewModel.Chapters[0].ExecuteSelectThisChapter();
        }
        yield break;
    }

    private void OnSelectChapter(SenarioStoryMenuViewModel viewModel, ChapterViewModel chapter)
    {
        // Reselecting the current chapter is a no-op, so the flags are not rewritten.
        if (viewModel.CurrentChapter == chapter)
            return;
        foreach (var c in viewModel.Chapters)
        {
            c.IsSelect = c == chapter;
        }
        viewModel.CurrentChapter = chapter;
    }

    public override void ShowChapterStory(SenarioStoryMenuViewModel viewModel)
    {
        base.ShowChapterStory(viewModel);
        // No popup opens unless a chapter is selected and has a documentary.
        if (viewModel.CurrentChapter == null || viewModel.CurrentChapter.Documentary == null)
            return;
        this.Publish(new OpenPopupCommand
        {
            ContentType = typeof(ChapterStoryMenuViewModel),
            OnCreatedViewModel = vm => {
                var newVm = vm as ChapterStoryMenuViewModel;
                if (newVm != null)
                {
                    // The close action is set when the view model is created, while the
                    // documentary is assigned only after the popup is shown.
                    newVm.onCloseAction = viewModel.CurrentChapter.onResumeViewFromChapAction;
                }
            },
            AfterShow = vm =>
            {
                var newVm = vm as ChapterStoryMenuViewModel;
                if (newVm != null)
                {
                    newVm.Documentary = viewModel.CurrentChapter.Documentary;
                }
            }
        });
    }
}
