using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Zallero.Zip.Controllers;

/// <summary>
/// A hero category's character stories: the characters are the unlock stories of the category's
/// character documentary (the one of the category's id), the stories those of the character
/// chosen; a story the user may see plays and is recorded as viewed.
/// </summary>
public class CharacterStoryListController : CharacterStoryListControllerBase
{
    public override void InitializeCharacterStoryList(CharacterStoryListViewModel viewModel)
    {
        base.InitializeCharacterStoryList(viewModel);
    }

    public override void LoadCharacterStoryList(CharacterStoryListViewModel viewModel)
    {
        base.LoadCharacterStoryList(viewModel);

        // Disposes any earlier load first, so a quick reload cannot leave two coroutines both
        // filling Characters.
        Utilities.Dispose(viewModel.ReloadDisposable);
        viewModel.ReloadDisposable = Observable
            .FromCoroutine(() => LoadComponents(viewModel))
            .Subscribe(i => { }, () => { });
    }

    private IEnumerator LoadComponents(CharacterStoryListViewModel viewModel)
    {
        Utilities.ClearListViewModel(viewModel.Stories);
        Utilities.ClearListViewModel(viewModel.Characters);
        viewModel.CurrentStory = null;
        viewModel.CurrentCharacter = null;
        yield return new WaitForEndOfFrame();

        if (viewModel.Category == null)
            yield break;
        var documentary = DataService<long, MasterData>.Instance.Get<MasterDocumentary>(viewModel.Category.Id);
        if (documentary == null || documentary.Type != UnLockStoryType.CHARACTER || documentary.UnlockStoryList == null)
            yield break;
        foreach (var unlockStoryId in documentary.UnlockStoryList)
        {
            var master = DataService<long, MasterData>.Instance.Get<MasterUnlockStory>(unlockStoryId);
            if (master == null)
                continue;
            var character = this.CreateViewModel<CharacterStoryViewModel>(null);
            character.UserStory = Service<DocumentaryService>.Instance.GetOrCreateUserUnlockStory(master);
            ReadCharacter(character);
            viewModel.Characters.Add(character);
            // Each character routes its select command back to this list, so the choice is kept in
            // one place.
            character.SelectCharacterStory.Subscribe(com => OnSelectCharacter(viewModel, com.Sender as CharacterStoryViewModel));
        }
        if (viewModel.Characters.Count > 0)
        {
            viewModel.Characters[0].ExecuteSelectCharacterStory();
        }
    }

    /// <summary>
    /// A character is unlocked once one of its stories is, and viewed while none it may see is new.
    /// </summary>
    private static void ReadCharacter(CharacterStoryViewModel character)
    {
        var stories = character.UserStory.StoryList ?? new List<UserStoryEmbedded>();
        character.IsUnlocked = stories.Any(x => x.IsUnlocked);
        character.IsViewed = !stories.Any(x => x.IsUnlocked && !x.IsViewed);
    }

    private void OnSelectCharacter(CharacterStoryListViewModel viewModel, CharacterStoryViewModel character)
    {
        if (character == null || viewModel.CurrentCharacter == character)
            return;
        foreach (var c in viewModel.Characters)
        {
            c.IsSelect = c == character;
        }
        viewModel.CurrentCharacter = character;

        Utilities.ClearListViewModel(viewModel.Stories);
        viewModel.CurrentStory = null;
        var index = 0;
        foreach (var embedded in character.UserStory.Master.StoryList)
        {
            var story = this.CreateViewModel<StoryViewModel>(null);
            story.Story = embedded;
            story.Index = index++;
            var userStory = character.UserStory.GetStoryEmbedded(embedded);
            story.IsUnlocked = userStory.IsUnlocked;
            story.IsViewed = userStory.IsViewed;
            viewModel.Stories.Add(story);
            story.SelectThisStory.Subscribe(com => OnSelectStory(viewModel, com.Sender as StoryViewModel));
        }
        if (viewModel.Stories.Count > 0)
        {
            viewModel.Stories[0].ExecuteSelectThisStory();
        }
    }

    private void OnSelectStory(CharacterStoryListViewModel viewModel, StoryViewModel story)
    {
        if (story == null || viewModel.CurrentStory == story)
            return;
        foreach (var s in viewModel.Stories)
        {
            s.IsSelect = s == story;
        }
        viewModel.CurrentStory = story;
    }

    /// <summary>
    /// Plays the chosen story when the user may see it; once it closes, a story not seen before is
    /// recorded as viewed and the character read again from the answer.
    /// </summary>
    public override void ViewCharacterStory(CharacterStoryListViewModel viewModel)
    {
        base.ViewCharacterStory(viewModel);
        var story = viewModel.CurrentStory;
        var character = viewModel.CurrentCharacter;
        if (story == null || character == null || !story.IsUnlocked)
            return;
        Singleton<ConversationManager>.Instance.ShowConversationById(story.Story.StoryId, () =>
        {
            if (story.IsViewed)
                return;
            var request = new ViewUnlockStoryRequest
            {
                masterUnlockStoryId = character.UserStory.MasterId,
                userUnlockStoryId = character.UserStory.Id,
                storyId = story.Story.StoryId
            };
            request.Request(() =>
            {
                character.UserStory = Service<DocumentaryService>.Instance.GetOrCreateUserUnlockStory(character.UserStory.Master);
                story.IsViewed = character.UserStory.GetStoryEmbedded(story.Story).IsViewed;
                ReadCharacter(character);
                Service<DocumentaryService>.Instance.OnDataDocumentaryChange();
            });
        });
    }
}
