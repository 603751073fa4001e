using System.Collections;
using System.Linq;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Zallero.Zip.Controllers;

/// <summary>
/// A documentary's chapter story menu: its parts (one for each unlock story of the documentary),
/// the part shown, its story played and recorded as viewed, and the parts after it.
/// </summary>
public class ChapterStoryMenuController : ChapterStoryMenuControllerBase
{
    public override void InitializeChapterStoryMenu(ChapterStoryMenuViewModel viewModel)
    {
        base.InitializeChapterStoryMenu(viewModel);
    }

    public override void LoadChapterStoryMenu(ChapterStoryMenuViewModel viewModel)
    {
        base.LoadChapterStoryMenu(viewModel);

        // Disposes any earlier load first, so a quick reload cannot leave two coroutines both
        // filling Parts.
        Utilities.Dispose(viewModel.ReloadDisposable);
        viewModel.ReloadDisposable = Observable
            .FromCoroutine(() => LoadComponents(viewModel))
            .Subscribe(i => { }, () => { });
    }

    private IEnumerator LoadComponents(ChapterStoryMenuViewModel viewModel)
    {
        Utilities.ClearListViewModel(viewModel.Parts);
        viewModel.CurrentPart = null;
        yield return new WaitForEndOfFrame();

        if (viewModel.Documentary == null || viewModel.Documentary.UnlockStoryList == null)
            yield break;
        // The parts keep the documentary's order; an unlock story missing from the master data
        // gives no part.
        foreach (var unlockStoryId in viewModel.Documentary.UnlockStoryList)
        {
            var master = DataService<long, MasterData>.Instance.Get<MasterUnlockStory>(unlockStoryId);
            if (master == null)
                continue;
            var part = this.CreateViewModel<PartStoryViewModel>(null);
            part.UserStory = Service<DocumentaryService>.Instance.GetOrCreateUserUnlockStory(master);
            part.ExecuteLoadPartStory();
            viewModel.Parts.Add(part);
        }
        // The first part the user may see is shown.
        viewModel.CurrentPart = viewModel.Parts.FirstOrDefault(x => x.IsUnlocked);
    }

    /// <summary>
    /// Plays the shown part's story (its first, as the part's unlock and view are counted on it).
    /// Once it closes, a story the user had not seen is recorded as viewed, then the menu asks for
    /// the next part.
    /// </summary>
    public override void ViewChapterStory(ChapterStoryMenuViewModel viewModel)
    {
        base.ViewChapterStory(viewModel);
        var part = viewModel.CurrentPart;
        if (part == null || !part.IsUnlocked)
            return;
        var story = part.UserStory.Master.StoryList.FirstOrDefault();
        if (story == null)
            return;
        Singleton<ConversationManager>.Instance.ShowConversationById(story.StoryId, () =>
        {
            if (part.IsViewed)
            {
                viewModel.ExecuteAskForNextPartStory();
                return;
            }
            var request = new ViewUnlockStoryRequest
            {
                masterUnlockStoryId = part.UserStory.MasterId,
                userUnlockStoryId = part.UserStory.Id,
                storyId = story.StoryId
            };
            request.Request(() =>
            {
                // The answer holds the user's record of the story: the part is read again, and the
                // documentary badges counted again.
                part.ExecuteLoadPartStory();
                Service<DocumentaryService>.Instance.OnDataDocumentaryChange();
                viewModel.ExecuteAskForNextPartStory();
            });
        });
    }

    /// <summary>
    /// The part after the one shown follows when there is one the user may see; after the last
    /// part the menu stays on it.
    /// </summary>
    public override void AskForNextPartStory(ChapterStoryMenuViewModel viewModel)
    {
        base.AskForNextPartStory(viewModel);
        var next = GetNextPart(viewModel);
        if (next != null && next.IsUnlocked)
        {
            viewModel.ExecuteShowNextPartStory();
        }
    }

    /// <summary>
    /// Shows the part after the one shown and plays its story; nothing happens after the last part
    /// or before a locked one.
    /// </summary>
    public override void ShowNextPartStory(ChapterStoryMenuViewModel viewModel)
    {
        base.ShowNextPartStory(viewModel);
        var next = GetNextPart(viewModel);
        if (next == null || !next.IsUnlocked)
            return;
        viewModel.CurrentPart = next;
        viewModel.ExecuteViewChapterStory();
    }

    private static PartStoryViewModel GetNextPart(ChapterStoryMenuViewModel viewModel)
    {
        var index = viewModel.Parts.IndexOf(viewModel.CurrentPart);
        return index >= 0 && index + 1 < viewModel.Parts.Count ? viewModel.Parts[index + 1] : null;
    }
}
