using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The story menus through the common scene, every loader and the stand-in's rows and answers,
    // their taps found as the Player's input lines find them: the scenario story menu as the popup
    // of its own that its banner opens, closed by its own close; a documentary's chapter story menu
    // listing its parts, the view-story button playing the shown part's story, recorded as viewed,
    // the parts after it following; the character story menu listing the hero categories; and a
    // category's character stories, a locked one not played.
    [Collection("Engine")]
    public class StoryMenuJobTests : IDisposable
    {
        private const string Viewed = @"{ ""userContext"": { ""insertOrUpdateMap"": { ""UserUnlockStory"": {
            ""2701"": { ""_id"": 2701, ""masterId"": 2701, ""storyList"": [ { ""storyId"": 2701, ""conditionId"": 0, ""missionId"": 0, ""isUnlocked"": true, ""isViewed"": true } ] },
            ""3403"": { ""_id"": 3403, ""masterId"": 3403, ""storyList"": [ { ""storyId"": 2702, ""conditionId"": 0, ""missionId"": 0, ""isUnlocked"": true, ""isViewed"": true },
                { ""storyId"": 2703, ""conditionId"": 1, ""missionId"": 0, ""isUnlocked"": false, ""isViewed"": false } ] } } }, ""deleteMap"": {} } }";

        private readonly SocialSupport _server = new SocialSupport(("DOCUMENTARY_VIEW_STORY", Viewed));
        private readonly HeroGame _game = new HeroGame();

        /// <summary>
        /// The constructor builds the common scene and the popup layer, then logs in. It gives
        /// conversations a "Home" canvas parent and runs five frames so that the start-up work can
        /// settle.
        /// </summary>
        public StoryMenuJobTests()
        {
            CommonScene.Build();
            SocialSupport.AddSimpleLayer();
            _server.Login();
            Singleton<ConversationManager>.Instance.OnSetCanvasParent(new GameObject("Home", typeof(RectTransform)).transform);
            EngineLoop.RunFrames(5);
        }

        public void Dispose()
        {
            // The game is disposed before the server, the reverse of the order they were made in.
            _game.Dispose();
            _server.Dispose();
        }

        /// <summary>
        /// This waits until the object at path exists and its view holds a view model, then returns
        /// it cast to T. The cast throws if the view model is of another type.
        /// </summary>
        private static T Model<T>(string path) where T : uFrame.MVVM.ViewModels.ViewModel
        {
            BattleJobTests.Until(() => BattleJobTests.Find(path)?.GetComponent<uFrame.MVVM.Views.ViewBase>().ViewModelObject != null);
            return (T)BattleJobTests.Find(path).GetComponent<uFrame.MVVM.Views.ViewBase>().ViewModelObject;
        }

        private static void SkipStory()
        {
            BattleJobTests.Tap("DialogConversation/ButtonSkip");
        }

        private static void OpenScenarioMenu()
        {
            // Master banner 3401 opens the scenario menu. Its close button appearing is taken as
            // the sign that the menu is shown.
            Service<NewsService>.Instance.OnClickBanner(DataService<long, MasterData>.Instance.Get<MasterBanner>(3401));
            BattleJobTests.Until(() => BattleJobTests.Find("SenarioStoryMenu/ButtonClose") != null);
        }

        [Fact]
        public void TheScenarioMenuIsItsBannersPopupAndItsOwnCloseClosesIt()
        {
            OpenScenarioMenu();
            BattleJobTests.Tap("SenarioStoryMenu/ButtonClose");
            BattleJobTests.Until(() => BattleJobTests.Find("SenarioStoryMenu") == null);
        }

        [Fact]
        public void AChaptersPartsListAndItsStoryPlaysRecordedAsViewedWithTheLaterPartsFollowing()
        {
            OpenScenarioMenu();
            BattleJobTests.Tap("SenarioStoryMenu/ButtonShowStory");
            var menu = Model<ChapterStoryMenuViewModel>("ChapterStoryMenu");
            // Once three parts and a current part are loaded, the first part is current and it is
            // the only unviewed one.
            BattleJobTests.Until(() => menu.Parts.Count == 3 && menu.CurrentPart != null);
            Assert.Same(menu.Parts[0], menu.CurrentPart);
            Assert.Equal(new[] { false, true, true }, menu.Parts.Select(p => p.IsViewed));

            BattleJobTests.Tap("ChapterStoryMenu/ButtonViewStory");
            // The story counts as playing once its first line shows in the left bubble.
            BattleJobTests.Until(() => BattleJobTests.Text("DialogConversation/ConversationContent/PatternHolder/PatternType2/Left/Bubble/TxtMessage") == "Where does this road lead?");
            SkipStory();
            // Each skip ends a part's story. The part is then recorded as viewed, and the menu
            // moves on to the next part.
            BattleJobTests.Until(() => menu.Parts[0].IsViewed && menu.CurrentPart == menu.Parts[1]);
            SkipStory();
            BattleJobTests.Until(() => menu.CurrentPart == menu.Parts[2]);
            SkipStory();

            // The last part: no next one follows or is shown.
            BattleJobTests.Tap("ChapterStoryMenu/ButtonNextPart");
            // Tapping next on the last part leaves the current part unchanged, and no story opens.
            Assert.Same(menu.Parts[2], menu.CurrentPart);
            Assert.Null(BattleJobTests.Find("DialogConversation/ButtonSkip"));
        }

        [Fact]
        public void TheCharacterMenuListsTheHeroCategories()
        {
            // The story menu is opened through the kernel's screen command. The character menu is
            // found as a child of it.
            uFrameKernel.Instance.Publish(new OpenScreenCommand { ContentType = typeof(StoryMenuViewModel) });
            var menu = Model<CharacterStoryMenuViewModel>("StoryMenu/CharacterStoryMenu");
            BattleJobTests.Until(() => menu.Categories.Count == 2);
            // The category names are checked in order.
            Assert.Equal(new[] { "Shrine", "River" }, menu.Categories.Select(c => c.Master.Name));
        }

        [Fact]
        public void ACategorysCharacterStoriesListALockedOneIsNotPlayedAndANewOneIsRecordedAsViewed()
        {
            // The list view model is made directly, without its screen. Category must be set
            // before the load command runs.
            var list = MVVMKernelExtensions.CreateViewModel<CharacterStoryListViewModel>();
            list.Category = DataService<long, MasterData>.Instance.Get<MasterHeroCategory>(3401);
            list.ExecuteLoadCharacterStoryList();
            BattleJobTests.Until(() => list.CurrentStory != null);
            var character = list.Characters.Single();
            // The category holds a single character, which is selected and unlocked but not yet
            // viewed.
            Assert.Equal((true, false, true), (character.IsSelect, character.IsViewed, character.IsUnlocked));
            Assert.Equal(new[] { 2702L, 2703L }, list.Stories.Select(s => s.Story.StoryId));

            // The second story, 2703, is locked: selecting and viewing it shows no story skip
            // button, even after 30 frames.
            list.Stories[1].ExecuteSelectThisStory();
            list.ExecuteViewCharacterStory();
            EngineLoop.RunFrames(30);
            Assert.Null(BattleJobTests.Find("DialogConversation/ButtonSkip"));

            list.Stories[0].ExecuteSelectThisStory();
            list.ExecuteViewCharacterStory();
            SkipStory();
            // Viewing the first story marks it as viewed, and with it the character.
            BattleJobTests.Until(() => list.Stories[0].IsViewed);
            Assert.True(character.IsViewed);
        }
    }
}
