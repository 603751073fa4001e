/*
 * Drives story conversations. It loads and instantiates a dialog prefab from Resources on first
 * use, fetches story scenes from StoryService and hands them to the ConversationView. Callers add
 * a QueueConversation item and call OnShow. When a conversation ends, CloseAndCheckNextConverstion
 * runs the head item's callback, saves it if asked, removes it and reports whether more items
 * wait. The title, chapter and mission checks publish an OpenStoryCommand, while dungeon and wave
 * checks queue and show the story directly. _queue is created in Start, so the queueing methods
 * need Start to have run first.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Common.Conversation;
using uFrame.Kernel;
using UnityEngine;

public class ConversationManager : Singleton<ConversationManager>
{
		/// <summary>
		/// Resources path of the dialog prefab that DialogConversation loads and instantiates.
		/// </summary>
		private const string DIALOG_CONVERSATION_TEMPLATE = "Prefabs/DialogConversation";
		/// <summary>
		/// Set true once scenes or a chapter title reach the view; cleared by Reset or when
		/// CloseAndCheckNextConverstion empties the queue.
		/// </summary>
		private bool _hasConversation = false;
		
		public bool HasConversation
		{
				get
				{
						return _hasConversation;
				}
		}

		/// <summary>
		/// Drops pending queue items without running their callbacks or saving them.
		/// </summary>
		public void Reset()
		{
				_hasConversation = false;
				ConversationView.OnFadeInCompleteTrigger = null;
				ConversationView.OnFadeOutTrigger = null;
				ConversationView.IsShowConversation = false;
				ConversationView.PauseData = null;
				ConversationView.ResetBackWall();
				
				if(_queue != null)
				{
						_queue.Clear();
				}
		}

		#region RESOURCE FILES
		private Assets.Scripts.Common.Conversation.ConversationView _conversationView;
		public Assets.Scripts.Common.Conversation.ConversationView ConversationView
		{
				get
				{
						// Cached after the first lookup; reading DialogConversation here also
						// triggers the prefab load on first use.
						if (_conversationView == null) {
								_conversationView = DialogConversation.GetComponent<Assets.Scripts.Common.Conversation.ConversationView> ();
						}
						return _conversationView;
				}
		}

		private GameObject _dialogConversation;
		public GameObject DialogConversation {
				get {

						// If Resources.Load finds nothing, the field stays null and the load is
						// tried again on every later access.
						if (_dialogConversation == null) {
								GameObject tmp = Resources.Load (DIALOG_CONVERSATION_TEMPLATE) as GameObject;
								if (tmp != null) {
										_dialogConversation = Instantiate (tmp);
								}
						}
						return _dialogConversation;
				}
		}
		#endregion

		/// <summary>
		/// Until Start runs _queue is null, which Reset and CloseAndCheckNextConverstion test for.
		/// </summary>
		void Start ()
		{
				_queue = new List<QueueConversation> ();
		}
		
		/// <summary>
		/// Puts the dialog under the given canvas transform with local position zero and scale one,
		/// then lets the view load its template.
		/// </summary>
		public void OnSetCanvasParent (Transform parent)
		{
				if (DialogConversation != null) {
						DialogConversation.transform.SetParent (parent);
						DialogConversation.transform.localPosition = Vector3.zero;
						DialogConversation.transform.localScale = Vector3.one;
						if (ConversationView != null) {
								ConversationView.OnLoadTemplate ();
						}
				}
		}		

		/// <summary>
		/// Passing false means the caller already queued an item, so on failure that item is closed
		/// at once: its callback still runs and the queue advances. Tutorial or guide calls just
		/// return.
		/// </summary>
		public void OnShow (long id, bool isTutorialOrGuide = true)
		{
				if (DialogConversation == null || ConversationView == null) {
						if(!isTutorialOrGuide){
								CloseAndCheckNextConverstion();
						}
						return;
				}
						
				
				MasterStory story = Service<StoryService>.Instance.GetMasterById (id);
				if (story == null) {
						if(!isTutorialOrGuide){
								CloseAndCheckNextConverstion();
						}
						return;
				}
		
				// Input stays locked while scenes load and is unlocked in the callback, just
				// before the view shows them.
				EventSystemManager.Instance.Lock (string.Empty);
				
				story.GetListScene (delegate(List<MasterStoryScene> listScene) {
						EventSystemManager.Instance.Unlock (string.Empty);

						ConversationView.OnShowConversation (listScene);
						_hasConversation = true;
				});
		}

		/// <summary>
		/// Shows the scenes of several stories together; unlike the single-id overload, it leaves
		/// the queue alone when it cannot show.
		/// </summary>
		public void OnShow (List<long> listStoryId)
		{
				if (DialogConversation == null || ConversationView == null) {
						return;
				}
						
				EventSystemManager.Instance.Lock (string.Empty);
				Service<StoryService>.Instance.GetListSceneByListStoryId (listStoryId, delegate(List<MasterStoryScene> listScene) {
						EventSystemManager.Instance.Unlock (string.Empty);

						ConversationView.OnShowConversation (listScene);
						_hasConversation = true;
				});
		}

		/// <summary>
		/// Shows a chapter name instead of scenes, and marks a conversation active only if the
		/// chapter exists in master data.
		/// </summary>
		public void ShowChapterTitle (long chapterId)
		{
				if (DialogConversation == null || ConversationView == null) {
						return;
				}
				
				//Get chapter by chapterId
				MasterChapter curChapter = DataService<long, MasterData>.Instance.Get<MasterChapter> (chapterId);
				
				if (curChapter == null) {
						return;
				}
				
				ConversationView.ShowChapterTitle (curChapter.Name);
				_hasConversation = true;
		}

		/// <summary>
		/// Queue entry: the ids passed to StoryService.CloseConversation when IsSave is set, a
		/// one-shot callback, and whether closing must reset the back wall.
		/// </summary>
		private class QueueConversation
		{
				public long ConversationId {
						get;
						set;
				}

				public long LocatedId {
						get;
						set;
				}

				public StoryScreenType ScreenType {
						get;
						set;
				}

				public Action Callback {
						get;
						set;
				}

				public bool IsSave {
						get;
						set;
				}
				
				public bool IsShowBlackWall
				{
					get;
					set;
				}
						
		}

		/// <summary>
		/// Index 0 is the conversation on screen; later items wait their turn.
		/// </summary>
		private List<QueueConversation> _queue;

		/// <summary>
		/// Example: with [A, B] queued, A's callback runs, A is saved if IsSave, A is removed and
		/// true is returned because B remains; this method does not show B itself. With only [A],
		/// false is returned and _hasConversation is cleared.
		/// </summary>
		public bool CloseAndCheckNextConverstion ()
		{
				//If queue is null
				if (_queue == null) {
						_hasConversation = false;
						return false;
				}

				//If Queue is not null
				if (_queue.Count > 0) {
						
						QueueConversation current = _queue [0];

						if (current != null) {
								//Invoke call back
								if (current.Callback != null) {
										current.Callback ();
										// Cleared so the callback cannot run twice for the same
										// item.
										current.Callback = null;
								}
								
								//Reset Back Wall
								if(current.IsShowBlackWall && ConversationView != null)
								{
									ConversationView.ResetBackWall();
								}

								//Save story
								if (current.IsSave) {
										Service<StoryService>.Instance.CloseConversation (current.ConversationId, current.LocatedId, current.ScreenType);
								}
						}
						
						//Remove first item
						_queue.RemoveAt (0);
				}
				
				//After remove first item, count > 0, mean has more conversation in queue
				//Return true, trying to showw another conversation
				if (_queue.Count > 0) {
						return true;
				} else {
						//Return false and reset conversation data
						_hasConversation = false;
						return false;
				}
		}

		public bool OnCheckTitle (long chapterId, DifficultyType DifficultyType)
		{
				// The difficulty's enum value plus one is the located id, so a difficulty of value
				// 0 gives located id 1.
				long locatedId = (int)DifficultyType + 1;
				bool isNew = Service<StoryService>.Instance.IsNewConversation (chapterId, locatedId, StoryScreenType.Title);

				if (isNew) {
						// The chapter id itself goes out as the conversation id for a title.
						uFrameKernel.Instance.Publish(new OpenStoryCommand(){ConversationId = chapterId, LocatedId = locatedId,StoryType = StoryScreenType.Title});	
				}

				return isNew;
		}

		/// <summary>
		/// StoryService returns the chapter's opening or ending story id through id.
		/// </summary>
		public bool OnCheckChapter (long chapterId, bool isOpening, DifficultyType DifficultyType)
		{

				long id;
				long locateId = (int)DifficultyType + 1;
				bool isNew = Service<StoryService>.Instance.OnCheckChapter (chapterId, locateId, isOpening, out id);

				if (isNew) {

						// Ending stories (isOpening false) set the black wall on the view now and
						// flag it in the command too.
						if (!isOpening) {
								ConversationView.ShowBlackWall = true;
						}

						uFrameKernel.Instance.Publish(new OpenStoryCommand(){ConversationId = id,LocatedId = locateId,StoryType = StoryScreenType.Chapter,IsShowBlackWall = !isOpening});
				}

				return isNew;
		}

		/// <summary>
		/// Mission stories use the mission id as the located id and take no difficulty.
		/// </summary>
		public bool OnCheckMission (long missionId, bool isOpening)
		{
				long id;
				bool isNew = Service<StoryService>.Instance.OnCheckMission (missionId, isOpening, out id);

				if (isNew) {

						uFrameKernel.Instance.Publish(new OpenStoryCommand(){ConversationId = id,LocatedId = missionId,StoryType = StoryScreenType.Mission});
				}

				return isNew;
		}

		/// <summary>
		/// The story is queued with the callback and shown at once; the callback runs only when the
		/// conversation closes, and only if the story is new, so on false the caller must go on by
		/// itself.
		/// </summary>
		public bool OnCheckDungeonTop (long dungeonId, Action callback)
		{
				
				long id;
				bool isNew = Service<StoryService>.Instance.OnCheckDungeonTop (dungeonId, out id);

				if (isNew) {
						QueueConversation queueItem = new QueueConversation (){ConversationId = id, LocatedId = dungeonId, ScreenType = StoryScreenType.DungeonTop, Callback = callback, IsSave = true};	
						
						// Queued before OnShow so that a failed show, passing false, closes this
						// same item.
						_queue.Add (queueItem);
						OnShow (id, false);
				}
				
				return isNew;
		}

		/// <summary>
		/// Same flow as OnCheckWave, but for dungeon stages and saved under the DungeonWave screen
		/// type.
		/// </summary>
		public bool OnCheckWaveDungeon (long dungeonStageId, long waveId, StoryInWaveType type, Action callback, bool isOpenWave = false)
		{

				long id;
				bool isNew = Service<StoryService>.Instance.OnCheckWaveDungeon (dungeonStageId, waveId, type, out id);

				if (isNew) {
						
						// Opening-wave stories raise the black wall now; the queue item keeps
						// IsShowBlackWall so closing resets it.
						if(isOpenWave)
						{
								ConversationView.ShowBlackWall = true;
						}
						
						QueueConversation queueItem = new QueueConversation (){ConversationId = id, LocatedId = waveId, ScreenType = StoryScreenType.DungeonWave, Callback = callback, IsSave = true, IsShowBlackWall = isOpenWave};	
						
						_queue.Add (queueItem);

						OnShow (id, false);
				}

				return isNew;
		}

		/// <summary>
		/// Wave stories are located by wave id and saved under the Wave screen type.
		/// </summary>
		public bool OnCheckWave (long missionId, long waveId, StoryInWaveType type, Action callback, bool isOpenWave = false)
		{

				long id;
				bool isNew = Service<StoryService>.Instance.OnCheckWave (missionId, waveId, type, out id);

				if (isNew) {
						
						if(isOpenWave)
						{
								ConversationView.ShowBlackWall = true;
						}
						
						QueueConversation queueItem = new QueueConversation (){ConversationId = id, LocatedId = waveId, ScreenType = StoryScreenType.Wave, Callback = callback, IsSave = true, IsShowBlackWall = isOpenWave};	
						
						_queue.Add (queueItem);

						OnShow (id, false);
				}

				return isNew;
		}

		/// <summary>
		/// One-off story that is never saved, so LocatedId and ScreenType keep their defaults.
		/// </summary>
		public void ShowConversationById (long storyId, Action callback = null)
		{
				QueueConversation queueItem = new QueueConversation (){ConversationId = storyId, Callback = callback, IsSave = false};	
						
				_queue.Add (queueItem);

				OnShow (storyId, false);
		}
		
		public void ShowStoryById (long storyId, long locatedId, StoryScreenType storyType, bool isSave, bool isShowBlackWall, Action callback = null)
		{
				QueueConversation queueItem = new QueueConversation (){ConversationId = storyId, LocatedId = locatedId, ScreenType = storyType, Callback = callback, IsSave = isSave, IsShowBlackWall = isShowBlackWall};	
						
				_queue.Add (queueItem);
				
				//If is chapter title, instead show story, this will show chapter title
				if(storyType == StoryScreenType.Title)
				{
						// A Title item shows the user's current chapter at the current difficulty,
						// not a chapter taken from storyId.
						ConversationAdvetureMission temp = Service<UserChapterService>.Instance.GetCurrentChapterAndMission(Service<UserChapterService>.Instance.DifficultyType);
						// If the title cannot be shown, the queued item is closed at once.
						if (temp == null || DialogConversation == null || ConversationView == null
						    || DataService<long, MasterData>.Instance.Get<MasterChapter> (temp.ChapterId) == null) {
								CloseAndCheckNextConverstion();
						} else {
								ShowChapterTitle(temp.ChapterId);
						}
				}
				else
				{
						OnShow (storyId, false);
				}
		}
		
		/// <summary>
		/// Check previous mission and current mission.
		/// Call when come back to main hall
		/// </summary>
		/// <param name="callBack">Call back.</param>
		public void OnHandleLogicChapter (Action callBack)
		{
				// If either previous or current progress is missing, nothing runs, callBack
				// included.
				ConversationAdvetureMission previous = Service<UserChapterService>.Instance.GetPreviousChapterAndMission(Service<UserChapterService>.Instance.DifficultyType);
				ConversationAdvetureMission current = Service<UserChapterService>.Instance.GetCurrentChapterAndMission(Service<UserChapterService>.Instance.DifficultyType);
				
				if(previous == null || current == null){
						return;
				}
				
				// On a mission change the calls follow story order: previous mission ending,
				// previous chapter ending if it was the last mission, then the new chapter's title
				// and opening, then the current mission's opening.
				if (previous.MissionId != current.MissionId) {

						//Show ending story of previous mission
						OnCheckMission (previous.MissionId, false);

						//If last mission of chapter, check story of chapter
						if (previous.IsLastMission) {
								//Show ending story of previous chapter
								OnCheckChapter (previous.ChapterId, false, previous.DifficultyType);
						}


						//Show chapter title and story: if current chapter locked: chapter title
						if (current.IsFirstMission) {
								OnCheckTitle(current.ChapterId, current.DifficultyType);
								OnCheckChapter (current.ChapterId, true, current.DifficultyType);
						}
		    
						//Show opening story of current mission
						OnCheckMission (current.MissionId, true);

				} else {

						//If current mission is first, show chapter and mission opening
						if (current.IsFirstMission) {
								// Same mission as before: openings are checked first, then endings
								// if this is also the chapter's last mission.
								OnCheckTitle(current.ChapterId, current.DifficultyType);
								OnCheckChapter (current.ChapterId, true, current.DifficultyType);
						}

						//Check mission opening
						OnCheckMission (current.MissionId, true);


						// Ending stories follow the openings, so their commands are published
						// after them.
						if (current.IsLastMission) {
								OnCheckMission (current.MissionId, false);
								OnCheckChapter (current.ChapterId, false, current.DifficultyType);
						}
				}
				
				// callBack runs straight after the checks, not after any conversation closes.
				if(callBack != null){
						callBack();
				}
		}
}
