/*
 * Runs a story conversation overlay. OnShowConversation copies a list of MasterStoryScene entries,
 * and OnLoadScene turns each scene into two CharacterInStory entries. It loads their sprites,
 * emojis, background and cover through the asset loaders and hands them to one of three
 * ConversationTemplate prefabs, chosen by scene type. Taps go through OnTapDialog, which waits for
 * pending image loads and fades, lets the template finish, plays a character action, and then
 * calls CheckNextScene until the list runs out and OnSceneFadeOut closes the canvas.
 * OnLoadTemplate must finish before scenes are shown, and once the last scene is passed
 * OnSceneFadeOutComplete unloads every tracked asset id.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
namespace Assets.Scripts.Common.Conversation {
    public partial class ConversationView : MonoBehaviour {
        /// <summary>
        /// LoadTemplateAsync loads these three Resources paths; each prefab is instantiated once
        /// and reused for every scene of its StorySceneType.
        /// </summary>
        private const string CONVERSATION_1CHAR_TEMPLATE = "Prefabs/CoversationTemplate/PatternType2";
        private const string CONVERSATION_2CHAR_TEMPLATE = "Prefabs/CoversationTemplate/PatternType3";
        private const string CONVERSATION_BATTLE_TEMPLATE = "Prefabs/CoversationTemplate/PatternType1";
        private const int MAX_CONVERSATION_IN_CONTEXT = 2;
        /// <summary>
        /// OnCharacterAction grows the active character image by this factor over ACTION_DURATION
        /// and yoyos it back, so one full pulse lasts 0.4 seconds.
        /// </summary>
        private const float ACTION_SCALE_UP_FACTOR = 1.2f;
        private const float ACTION_DURATION = 0.2f;
        #region Component params
        public GameObject ConversationContent;
        public GameObject ChapterTitleContent;
        public TextMeshProUGUI ChapterTitle;
        public AnimatorHelper AnimChapterTitle;
        [Tooltip("Background for conversation")]
        public Image Background;
        [Tooltip("Cover image for effect")]
        public Image CoverImage;
        [Tooltip("Clickable area for interaction")]
        public Image Clickable;
        public Image BlackWallImage;
        public Image LeftChar;
        public Image RightChar;
        public Transform LeftEmojiHolder;
        public Transform RightEmojiHolder;
        [Header("Custom highlight color for character")]
        public Color DisableColor;
        public Color HighlightColor;
        [Tooltip("Transform that holder the pattern")]
        public Transform PatternHolder;
        public GameObject SkippAllConversation;
        public AnimButton SkipButton;
        #endregion
        #region Variable for tween
        [Header("Variables for tween")]
        public float CharSlideDistance = 500;
        public float CharSlideDuration = 0.5f;
        /// <summary>
        /// FadeDuration is the canvas fade-in time in OnSceneFadeIn; FadeOutDuration is the canvas
        /// fade-out time in OnSceneFadeOut.
        /// </summary>
        public float FadeDuration = 0.3f;
        public float FadeOutDuration = 1f;
        #endregion
        #region Priv vars
        /// <summary>
        /// Instances created by LoadTemplateAsync under PatternHolder; they stay null until that
        /// coroutine has loaded them, and SetActiveScreenType shows only the one matching the
        /// current scene type.
        /// </summary>
        private GameObject template1Char;
        private GameObject template2Char;
        private GameObject templateInBattle;
        /// <summary>
        /// Scene currently on screen; when the slot at the current index is null, OnLoadScene skips
        /// forward instead of showing it.
        /// </summary>
        private MasterStoryScene _currentScene;
        /// <summary>
        /// Holds exactly two entries after each OnLoadScene, built from the scene's Character1 and
        /// Character2 fields, and is cleared and rebuilt for every scene.
        /// </summary>
        private List<CharacterInStory> _characters = new List<CharacterInStory>();
        /// <summary>
        /// Copy of the list passed to OnShowConversation, so later changes to the caller's list do
        /// not affect playback.
        /// </summary>
        private List<MasterStoryScene> _conversationScenes = new List<MasterStoryScene>();
        /// <summary>
        /// Ids loaded as backgrounds or covers, as character images, and as emoji prefabs. Each is
        /// added when loaded and drained in OnSceneFadeOutComplete after the last scene; the
        /// background and character lists are checked against each other so a sprite used in both
        /// roles is not unloaded while the other still holds it.
        /// </summary>
        private List<long> _idBackgrounds = new List<long>();
        private List<long> _idCharacters = new List<long>();
        private List<long> _idEmojis = new List<long>();

        public CanvasGroup CanvasGroup;
        /// <summary>
        /// Index into _conversationScenes; a value equal to or above its Count means the
        /// conversation has been fully passed, which OnSceneFadeOutComplete checks before freeing
        /// assets.
        /// </summary>
        private int _currentIndex;
        private StorySceneType _currentScreenType;
        /// <summary>
        /// Character image ids of the current scene only. LoadCharacter's async callback checks it
        /// so a sprite that arrives after the scene changed is not applied, and its unload check
        /// uses it to keep images still in use.
        /// </summary>
        private List<long> _idCharacterAtTime;
        /// <summary>
        /// Audio pitch in effect before the conversation, restored in OnSceneFadeOutComplete.
        /// </summary>
        private float _lastSoundPitch = 1f;
        private bool _isShowConversation;
        /// <summary>
        /// True during fades and the chapter title animation; OnTapDialog and the no-pause branch
        /// of SkipAllConversation ignore input while it is set.
        /// </summary>
        private bool _isInTransition;
        private bool _showBlackWall = true;
        #endregion
        #region Handle Callback & Data
        /// <summary>
        /// delegate handle when fadeout complete
        /// calling after all other animation
        /// one time calling
        /// </summary>
        public Action OnFadeOutTrigger { get; set; }
        /// <summary>
        /// Delegate handle when fadeIn complete
        /// </summary>
        public Action<bool> OnFadeInCompleteTrigger { get; set; }
        /// <summary>
        /// Stop data
        /// </summary>
        public PauseData PauseData { get; set; }
        #endregion
        #region Properties
        /// <summary>
        /// Current scene for conversation view
        /// </summary>
        public MasterStoryScene CurrentScene { get { return _currentScene; } }
        /// <summary>
        /// Ids of the last loaded background, cover, left and right character images and story
        /// voice. LoadBackground, LoadCharacter and PlayCharSE compare against them to skip
        /// reloading the same asset and to find the previous one to release; ResetLastBackgroundId
        /// zeroes them to force fresh loads.
        /// </summary>
        private long _lastBackgroundId;
        private long _lastCoverImageId;
        private long _lastChar1ImageId;
        private long _lastChar2ImageId;
        /// <summary>
        /// Last conversation music started by HandleBGM, and the BGM that was playing when the
        /// first scene loaded, which is restored on fade-out.
        /// </summary>
        private long _lastConversationMusicId;
        private long _lastMainBGM;
        private long _lastCharacterVoiceId;
        /// <summary>
        /// Setting true makes the wall opaque black and shows it at once; setting false fades its
        /// alpha from the current value to 0 over 0.15 seconds and hides it when done. The backing
        /// field is updated even when BlackWallImage is null.
        /// </summary>
        public bool ShowBlackWall {
            get { return _showBlackWall; }
            set {
                if (BlackWallImage != null)
                {
                    if (value)
                    {
                        BlackWallImage.color = Color.black;
                        BlackWallImage.gameObject.SetActiveScale(true);
                    }
                    else
                    {
                        BlackWallImage.OnFadeImage(BlackWallImage.color.a, 0, 0.15f, () =>
                        {
                            BlackWallImage.gameObject.SetActiveScale(false);
                        });
                    }
                }
                _showBlackWall = value;
            }
        }

        /// <summary>
        /// Acts only when the wall is flagged as shown, so the hide fade is not restarted on a wall
        /// that is already hidden.
        /// </summary>
        public void ResetBackWall() {
            if (ShowBlackWall) {
                ShowBlackWall = false;
            }
        }

        public bool IsShowConversation { get { return _isShowConversation; } set{ _isShowConversation = value; } }
        /// <summary>
        /// Returns the first character on the requested side, or the first character of any side
        /// when none matches; it returns null only when _characters is empty.
        /// </summary>
        private CharacterInStory CharacterBySide(MasterAlign side)
        {
            CharacterInStory result = _characters.FirstOrDefault(x => x.Side == side);
            if (result != null)
            {
                return result;
            }
            return _characters.FirstOrDefault();
        }
        private CharacterInStory ActiveCharacter()
        {
            // fine character that is high light and not null message
            CharacterInStory active = _characters.FirstOrDefault(x => x.IsActiveChar && !string.IsNullOrEmpty(x.Message));
            if (active != null)
            {
                return active;
            }
            // The fallback to the first character gives OnCharacterAction a target even in scenes
            // where no character qualifies.
            return _characters.FirstOrDefault();
        }
        #endregion
        #region Mono events
        private void Awake()
        {

        }
        /// <summary>
        /// Puts the view into its hidden, non-interactive starting state; the canvas stays
        /// invisible and lets clicks through until OnSceneFadeInComplete enables it.
        /// </summary>
        private void Start()
        {
            if (Background != null)
            {
                Utilities.SetActive(Background.gameObject, false);
            }
            Utilities.SetActive(Clickable.gameObject, false);
            Utilities.SetActive(SkippAllConversation, false);
            CanvasGroup.alpha = 0;
            CanvasGroup.interactable = false;
            CanvasGroup.blocksRaycasts = false;
            SkipButton.AlwaysInteractable = true;
            BlackWallImage.gameObject.SetActiveScale(false);
            // Going through the property rather than the field runs its hide path, which starts a
            // 0.15-second fade on the wall that was just hidden.
            ShowBlackWall = false;
        }
        #endregion

        #region Load template
        /// <summary>
        /// Loads the 1-character, 2-character and battle prefabs one after another, waiting a frame
        /// before each request. Each instance is parented to PatternHolder, reset to zero local
        /// position and unit scale, and hidden until SetActiveScreenType picks it.
        /// </summary>
        IEnumerator LoadTemplateAsync() {
            yield return null;
            ResourceRequest loader = Resources.LoadAsync(CONVERSATION_1CHAR_TEMPLATE);
            yield return loader;
            if (loader != null && loader.isDone)
            {
                GameObject clone = loader.asset as GameObject;
                template1Char = Instantiate(clone);
                if (template1Char != null)
                {
                    template1Char.transform.SetParent(PatternHolder);
                    template1Char.transform.localPosition = Vector3.zero;
                    template1Char.transform.localScale = Vector3.one;
                    template1Char.SetActiveScale(false);
                }
            }
            yield return null;
            loader = Resources.LoadAsync(CONVERSATION_2CHAR_TEMPLATE);
            yield return loader;
            if (loader != null && loader.isDone)
            {
                GameObject clone = loader.asset as GameObject;
                template2Char = Instantiate(clone);
                if (template2Char != null)
                {
                    template2Char.transform.SetParent(PatternHolder);
                    template2Char.transform.localPosition = Vector3.zero;
                    template2Char.transform.localScale = Vector3.one;
                    template2Char.SetActiveScale(false);
                }
            }
            yield return null;
            loader = Resources.LoadAsync(CONVERSATION_BATTLE_TEMPLATE);
            yield return loader;
            if (loader != null && loader.isDone)
            {
                GameObject clone = loader.asset as GameObject;
                templateInBattle = Instantiate(clone);
                if (templateInBattle != null)
                {
                    templateInBattle.transform.SetParent(PatternHolder);
                    templateInBattle.transform.localPosition = Vector3.zero;
                    templateInBattle.transform.localScale = Vector3.one;
                    templateInBattle.SetActiveScale(false);
                }
            }
        }
        #endregion

        #region Public

        /// <summary>
        /// Use this method we only want to load needed pattern
        /// </summary>
        public void OnLoadTemplate()
        {
            StartCoroutine(LoadTemplateAsync());
        }

        /// <summary>
        /// If a conversation or title is already showing, this closes it at once without fading and
        /// returns without showing the new title. Otherwise it shows only the title content, locks
        /// input and plays the SHOW animation; without an AnimChapterTitle it goes straight to
        /// completion.
        /// </summary>
        public void ShowChapterTitle(string title) {
            if (_isShowConversation) {
                OnSceneFadeOut(false);
                ResetBackWall();
                return;
            }
            if (AnimChapterTitle != null) {
                Utilities.SetActive(ChapterTitleContent, true);
                Utilities.SetActive(ConversationContent, false);
                Utilities.SetActive(Background.gameObject, false);
                Utilities.SetActive(Clickable.gameObject, false);
                CanvasGroup.alpha = 1;
                _isShowConversation = true;
                _isInTransition = true;
                EventSystemManager.Instance.Lock(string.Empty);
                Utilities.SetText(ChapterTitle, title, "{0}");
                AnimChapterTitle.Play("SHOW");
                // The callback is registered after Play and reacts only to the SHOW state; any
                // other state name is ignored.
                AnimChapterTitle.OnAnimationComplete = (state) => {
                    if (state == "SHOW") {
                        ShowChapterTitleComplete();
                    }
                };
            }
            else {
                ShowChapterTitleComplete();
            }
        }

        /// <summary>
        /// Undoes ShowChapterTitle's setup: clears both flags, unlocks input, makes the canvas
        /// invisible and click-through, then asks ConversationManager to move on.
        /// </summary>
        public void ShowChapterTitleComplete() {
            _isInTransition = false;
            _isShowConversation = false;
            EventSystemManager.Instance.Unlock(string.Empty);
            CanvasGroup.blocksRaycasts = false;
            CanvasGroup.alpha = 0;
            Utilities.SetActive(Clickable.gameObject, false);
            Utilities.SetActive(ChapterTitleContent, false);
            Singleton<ConversationManager>.Instance.CloseAndCheckNextConverstion();
        }

        /// <summary>
        /// Start display conversation
        /// </summary>
        /// <param name="list"></param>
        public void OnShowConversation(List<MasterStoryScene> list)
        {
            // Same guard as ShowChapterTitle: a call while something is already showing closes it
            // immediately and does not start the new list.
            if (_isShowConversation) {
                OnSceneFadeOut(false);
                ResetBackWall();
                return;
            }
            Utilities.SetActive(ChapterTitleContent, false);
            Utilities.SetActive(ConversationContent, true);
            Utilities.SetActive(RightChar.gameObject, false);
            Utilities.SetActive(LeftChar.gameObject, false);
            Utilities.SetActive(CoverImage.gameObject, false);
            Utilities.SetActive(Background.gameObject, false);
			_currentIndex = 0;
			_isShowConversation = true;
            _isInTransition = false;			
			_conversationScenes.Clear();
			_conversationScenes.AddRange(list);
            // reset last bg to 0 -> force reload
            ResetLastBackgroundId();
            // fixed fps on conversation caused game freeze on android 4.3
            if (!Utilities.FloatEqual(AudioManager.Instance.SoundPitch, 1f, float.Epsilon))
            {
                // The previous pitch is kept so OnSceneFadeOutComplete can restore it; when it is
                // already 1 the stored value is 1 and the restore changes nothing.
                _lastSoundPitch = AudioManager.Instance.SoundPitch;
                AudioManager.Instance.SoundPitch = 1f;
            }
            else {
                _lastSoundPitch = 1f;
            }				
			// Scene 0 takes the fade-in branch of OnLoadScene; with an empty list it goes straight
			// to the immediate fade-out.
			OnLoadScene(0);			
        }
        #endregion
        #region Scene logic
        /// <summary>
        /// Shows one character image on its side. lastLeftId and lastRightId are refs to
        /// _lastChar1ImageId and _lastChar2ImageId and are updated before the async load, so the
        /// next scene sees the new id. A zero image id leaves the side hidden and the ids
        /// unchanged. _countLoadImg rises here and falls in the callback, holding taps until the
        /// sprite arrives.
        /// </summary>
        private void LoadCharacter(CharacterInStory data,  ref long lastLeftId, ref long lastRightId) {
            Image charImage = data.Side == MasterAlign.Right ? RightChar : LeftChar;
            if (charImage == null) {
                return;
            }
            if (data.CharImgId == 0) {
                return;
            }
            long lastId = 0;
            if (data.Side == MasterAlign.Right) {
                lastId = lastRightId;
                lastRightId = data.CharImgId;
            }
            else {
                lastId = lastLeftId;
                lastLeftId = data.CharImgId;
            }
            _countLoadImg++;
            AssetLoaderManager.Instance.LoadSprite(data.CharImgId, spr =>
            {
                _countLoadImg--;
                // Ignores a sprite whose id is not part of the scene now shown, for example when
                // the player advanced before the load finished.
                if (!_idCharacterAtTime.Contains(data.CharImgId)) {
                    return;
                } 
                charImage.sprite = spr;
                charImage.SetNativeSize();
                // Scale is assigned before FlipRect because FlipRect negates the existing x scale;
                // assigning it afterwards would erase the flip.
                charImage.gameObject.transform.localScale = new Vector3(data.CharPosition.scale, data.CharPosition.scale, 1);
                FlipRect(charImage.GetComponent<RectTransform>(), data.Side, data.IsFlip);
                SetAnchor(charImage.GetComponent<RectTransform>(), data.CharPosition.x, data.CharPosition.y, data.Side);
                Utilities.SetActive(charImage.gameObject, true);
                if (data.IsFade) {
                    OnFadeCharacter(charImage, data.Side, true, null, true);
                }
            }, false);
            // Releases the sprite previously on this side only when the current scene does not use
            // it, it is tracked as a character image, and no background uses it. Example: the
            // right side goes from 11 to 12 and 11 is not in this scene, so 11 is force-unloaded
            // and dropped from _idCharacters.
            if (!_idCharacterAtTime.Contains(lastId) && _idCharacters.Contains(lastId) && !_idBackgrounds.Contains(lastId)) {
                AssetManager.Instance.ForceUnloadSprite(lastId);
                _idCharacters.Remove(lastId);
            }
            if (!_idCharacters.Contains(data.CharImgId)) {
                _idCharacters.Add(data.CharImgId);
            }
        }
        /// <summary>
        /// Load emoji follow each character
        /// </summary>
        /// <param name="data"></param>
        private void LoadEmoji(CharacterInStory data)
        {
            // Emoji holder for the character's side. It is hidden first, so a character with no
            // emoji or a zero bundle leaves it hidden; old children are destroyed before the new
            // prefab is added.
            Transform holder = data.Side == MasterAlign.Right ? RightEmojiHolder : LeftEmojiHolder;
            if (holder == null)
            {
                return;
            }
            Utilities.SetActive(holder.gameObject, false);
            MasterStoryEmoji masterEmoji = DataService<long, MasterData>.Instance.Get<MasterStoryEmoji>(data.EmojiId);
            if (masterEmoji == null || masterEmoji.EmojiAssetBundle == 0) {
                return;
            }
            // Unity's Destroy takes effect at the end of the frame, so these children are still
            // present while the new load is being requested.
            foreach (Transform t in holder)
            {
                UnityEngine.Object.Destroy(t.gameObject);
            }
            AssetLoaderManager.Instance.LoadPrefab(masterEmoji.EmojiAssetBundle, emojiGo => {
                // Recorded in the callback so OnSceneFadeOutComplete can call DestroyPrefabById
                // for every emoji bundle that was loaded.
                if (!_idEmojis.Contains(masterEmoji.EmojiAssetBundle)) {
                    _idEmojis.Add(masterEmoji.EmojiAssetBundle);
                }
                if (emojiGo != null)
                {
                    GameObject go = Instantiate(emojiGo, holder);
                    if (go != null)
                    {
                        GameUtil.FixMaterialShader(go, false);
                        RectTransform emogiRect = go.GetComponent<RectTransform>();
                        if (emogiRect != null)
                        {
                            // update size for holder base on pos and size of emoji
                            holder.GetComponent<RectTransform>().sizeDelta = emogiRect.sizeDelta;
                        }
                        // As with characters, the holder scale is set before FlipRect so the
                        // flip's sign survives; the instance itself is then reset to unit scale
                        // and zero offset inside the holder.
                        holder.gameObject.transform.localScale = new Vector3(data.EmojiPosition.scale, data.EmojiPosition.scale, 1);
                        FlipRect(holder.GetComponent<RectTransform>(), data.Side, data.IsEmojiFlip);
                        SetAnchor(holder.GetComponent<RectTransform>(), data.EmojiPosition.x, data.EmojiPosition.y, data.Side);
                        go.transform.localScale = Vector3.one;
                        go.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                        // With a fade, the emoji waits CharSlideDuration, the length of the
                        // character's slide-in, before it appears.
                        if (data.IsFade)
                        {
                            this.Delay(CharSlideDuration, () => {
                                Utilities.SetActive(holder.gameObject, true);
                            });
                        }
                        else
                        {
                            Utilities.SetActive(holder.gameObject, true);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Zeroes the cached ids so the next LoadBackground, LoadCharacter and PlayCharSE calls
        /// treat every id as new. _lastMainBGM and _lastConversationMusicId are not touched here;
        /// OnSceneFadeOutComplete resets those.
        /// </summary>
        public void ResetLastBackgroundId() {
            _lastBackgroundId = 0;
            _lastCoverImageId = 0;
            _lastChar1ImageId = 0;
            _lastChar2ImageId = 0;  
            _lastCharacterVoiceId = 0;
        }

        /// <summary>
        /// Shows the scene at sceneIndex. An index past the end closes the view immediately, and a
        /// null entry is skipped through CheckNextScene. Otherwise it rebuilds both characters,
        /// loads their images and emojis, selects and fills the template, and loads background and
        /// cover. The first scene fades the canvas in and leaves message, voice, SE and music to
        /// OnSceneFadeInComplete; later scenes start those here directly.
        /// </summary>
        private void OnLoadScene(int sceneIndex)
        {
            // all scene completed, close screen
            if (sceneIndex >= _conversationScenes.Count)
            {
                OnSceneFadeOut(false);
                ResetBackWall();
                return;
            }
            _currentIndex = sceneIndex;
            _currentScene = _conversationScenes[sceneIndex];
            if (_currentScene == null) {
                CheckNextScene();
                return;
            }
            _currentScreenType = _currentScene.Type;
            // A new list is made for each scene; callbacks from earlier scenes read the field, so
            // they test against this scene's ids.
            _idCharacterAtTime = new List<long>();
            Utilities.SetActive(RightChar.gameObject, false);
            Utilities.SetActive(LeftChar.gameObject, false);
            // Both images start each scene hidden and at the highlight color until LoadCharacter
            // shows them.
            RightChar.color = HighlightColor;
            LeftChar.color = HighlightColor;
            _characters.Clear();
            // 1 control 1 char
            // 1 control 2 char
            // battle: all at 1 time
            _idCharacterAtTime.Add(_currentScene.Character1Image);
            _characters.Add(new CharacterInStory() {
                CharAction = _currentScene.Character1Action, 
                CharImgId = _currentScene.Character1Image,
                Side = _currentScene.Character1Align,
                MessageAlign = _currentScene.Message1Align,
                CharName = _currentScene.Character1Name,
                Message = _currentScene.Character1Message,
                IsFade = _currentScene.Character1Fade,
                IsFlip = _currentScene.Character1Flip,
                IsEmojiFlip = _currentScene.Emoji1Flip,
                IsActiveChar = _currentScene.Character1Highlight,
                CharPosition = _currentScene.Character1Position,
                EmojiId = _currentScene.Character1Emoji,
                EmojiPosition = _currentScene.Character1EmojiPosition
            });
            _idCharacterAtTime.Add(_currentScene.Character2Image);
            _characters.Add(new CharacterInStory() {
                CharAction = _currentScene.Character2Action, 
                CharImgId = _currentScene.Character2Image,
                Side = _currentScene.Character2Align,
                MessageAlign = _currentScene.Message2Align,
                CharName = _currentScene.Character2Name,
                Message = _currentScene.Character2Message,
                IsFade = _currentScene.Character2Fade,
                IsFlip = _currentScene.Character2Flip,
                IsEmojiFlip = _currentScene.Emoji2Flip,
                IsActiveChar = _currentScene.Character2Highlight,
                CharPosition = _currentScene.Character2Position,
                EmojiId = _currentScene.Character2Emoji,
                EmojiPosition = _currentScene.Character2EmojiPosition
            });
            // Each character goes to the left or right image by its own Side. Both share the same
            // pair of last-id refs, so two characters on the same side overwrite each other's
            // slot.
            for (int i = 0; i < _characters.Count; i++) {
                CharacterInStory data = _characters[i];
                LoadCharacter(data, ref _lastChar1ImageId, ref _lastChar2ImageId);
                LoadEmoji(data);
            }
            // A null template, for example before the prefabs are loaded or for an unmatched scene
            // type, skips the scene instead of showing it.
            ConversationTemplate template = GetTemplate();
            if (template == null)
            {                
                CheckNextScene();
                return;
            }
            SetActiveScreenType();
            if (Service<UserInfoService>.Instance.UserInfo != null)
            {
                template.UserName = Service<UserInfoService>.Instance.UserInfo.Nickname;
            }
            template.UpdateView(_characters, _currentScreenType);      
            // load assetbundle
            if (_currentScene.Background != 0)
            {
                // The background keeps its size while the cover is set to native size; both
                // release the previous sprite of their slot once the new one arrives.
                LoadBackground(Background, _currentScene.Background, ref _lastBackgroundId, false, true);
            }
            else
            {
                Utilities.SetActive(Background.gameObject, false);
            }
            if (_currentScene.CoverImage != 0)
            {
                LoadBackground(CoverImage, _currentScene.CoverImage, ref _lastCoverImageId, true, true);
            }
            else
            {
                Utilities.SetActive(CoverImage.gameObject, false);
            }
            // Only the first scene triggers the canvas fade-in; later scenes reuse the canvas that
            // is already visible.
            if (_currentIndex == 0)
            {
                // init lastBGM for conversation
                _lastMainBGM = AudioManager.Instance.GetCurrentMusicId();
                // fix for movie: need stop BGM current from adv - after that play music from movie
                if (_lastMainBGM > 0 && _currentScene.Music > 0)
                {
                    // movie have music -> stop last music
                    AudioManager.Instance.StopMusic();                    
                }
                OnSceneFadeIn();
            }
            else {
                // Later scenes update the message, voice, fade-in SE and music at once, since no
                // fade is pending.
                template.OnUpdateMessage();
                // play SE typing
                PlayCharSE(_currentScene.CharacterStoryVoice, ref _lastCharacterVoiceId);
                PlayFadeSE(_currentScene.FadeInSE);
                HandleBGM();
            }
        }
        /// <summary>
        /// Loads sprite id into bgImage unless it equals lastId, in which case a non-zero id just
        /// reactivates the image. lastId is updated before the async load, and tempLast keeps the
        /// old id for release in the callback. Example: lastId 40 and id 41 make lastId 41, and
        /// once 41 arrives, 40 is unloaded if it is tracked as a background and not as a character
        /// image.
        /// </summary>
        private void LoadBackground(Image bgImage, long id, ref long lastId, bool isNativeSize = false, bool isClearLastCache = false) {
            if (id != lastId)
            {
                long tempLast = lastId;
                lastId = id;
                Action<Sprite> onCompleteHandler = (spr) =>
                {
                    _countLoadImg--;
                    // A failed load hides the image and skips releasing the previous sprite, which
                    // stays tracked in _idBackgrounds.
                    if (spr == null)
                    {
                        Utilities.SetActive(bgImage.gameObject, false);
                        return;
                    }
                    bgImage.sprite = spr;
                    if (isNativeSize)
                    {
                        bgImage.SetNativeSize();
                    }
                    if (isClearLastCache && _idBackgrounds.Contains(tempLast)) {
                        if (!_idCharacters.Contains(tempLast)) {
                            AssetManager.Instance.ForceUnloadSprite(tempLast);
                            _idBackgrounds.Remove(tempLast);
                        }
                    }
                    Utilities.SetActive(bgImage.gameObject, true);
                };
                _countLoadImg++;
                AssetLoaderManager.Instance.LoadSprite(lastId, onCompleteHandler, false);
                // Added right after the request, before it completes, so a later clean-up still
                // finds it.
                if (!_idBackgrounds.Contains(lastId)) {
                    _idBackgrounds.Add(lastId);
                }
            }
            else {
                if (id != 0) {
                    Utilities.SetActive(bgImage.gameObject, true);
                }
            }
        }
        #endregion
        #region Fade in/out
        #region CHARACTER
        /// <summary>
        /// Fades image alpha between 0 and 1 over CharSlideDuration, starting from the opposite
        /// end, and optionally slides it on x with factor +1 for Right and -1 otherwise. Fade-in:
        /// with distance 500 on the right and x at 100, the image jumps to 600 and eases back to
        /// 100; fade-out swaps the ends, 100 to 600. SetUpdate(true) makes both tweens ignore
        /// Time.timeScale.
        /// </summary>
        public void OnFadeCharacter(Image image, MasterAlign side, bool isFadeIn, System.Action onFadeComplete = null, bool isMove = true)
        {
            image.color = new UnityEngine.Color(image.color.r, image.color.g, image.color.b, isFadeIn ? 0 : 1);
            image.DOFade(isFadeIn ? 1 : 0, CharSlideDuration).OnComplete(() =>
            {
                if (onFadeComplete != null)
                {
                    onFadeComplete();
                }
            }).SetUpdate(true);
            if (isMove)
            {
                // move animation
                int factor = side == MasterAlign.Right ? 1 : -1;
                Vector3 current = image.transform.localPosition;
                Vector3 target = image.transform.localPosition + new Vector3(CharSlideDistance * factor, 0, 0);
                if (!isFadeIn)
                {
                    Utilities.SwapVector(ref current, ref target);
                }
                image.transform.localPosition = target;
                image.transform.DOLocalMoveX(current.x, CharSlideDuration).SetEase(Ease.OutQuart).SetUpdate(true);
            }
        }
        #endregion
        #region SCENE
        /// <summary>
        /// Locks the event system and marks a transition; the matching unlock is in
        /// OnSceneFadeInComplete. With isFade, the canvas alpha tweens from 0 to 1 over
        /// FadeDuration regardless of time scale; otherwise it is set to 1 and completion runs at
        /// once.
        /// </summary>
        private void OnSceneFadeIn(bool isFade = true)
        {
            EventSystemManager.Instance.Lock(string.Empty);
            _isInTransition = true;
            if (isFade)
            {
                CanvasGroup.interactable = false;
                DOTween.To((val) => { CanvasGroup.alpha = val; }, 0, 1, FadeDuration).OnComplete(OnSceneFadeInComplete).SetUpdate(true);
            }
            else
            {
                Debug.LogError("OnSceneFadeIn false");
                CanvasGroup.alpha = 1;
                OnSceneFadeInComplete();
            }
        }

        /// <summary>
        /// Makes the canvas interactive, shows the tap area and skip control, and releases input,
        /// then starts the first scene's message, voice, fade-in SE and music.
        /// OnFadeInCompleteTrigger fires once: it is cleared before it is invoked, so the callback
        /// can register a new one, and it receives true when conversation music has been started.
        /// </summary>
        private void OnSceneFadeInComplete() {
            _isInTransition = false;
            CanvasGroup.interactable = true;            
            CanvasGroup.blocksRaycasts = true;
            // Close normal chat when display conversation
            uFrameKernel.Instance.Publish(new CloseChatBoxFromOutsideCommand());
            Utilities.SetActive(Clickable.gameObject, true);
            Utilities.SetActive(SkippAllConversation, true);
            EventSystemManager.Instance.Unlock(string.Empty);
            EventSystemManager.Instance.ForceUnlock();
            // update active char
            ConversationTemplate template = GetTemplate();
            if (template != null)
            {
                template.OnUpdateMessage();
                // play SE typing
                PlayCharSE(_currentScene.CharacterStoryVoice, ref _lastCharacterVoiceId);
            }
            if (_currentScene != null)
            {
                // play fadein SE
                PlayFadeSE(_currentScene.FadeInSE);
            }            
            HandleBGM();
            if (OnFadeInCompleteTrigger != null) {
                var onFadeInComplete = OnFadeInCompleteTrigger;
                OnFadeInCompleteTrigger = null;
                onFadeInComplete(_lastConversationMusicId != 0);
            }
        }
        /// <summary>
        /// Starts the scene's music only when it is positive and differs from the last conversation
        /// music, so consecutive scenes with the same track keep it running; a scene with 0 leaves
        /// the current track playing.
        /// </summary>
        private void HandleBGM() {
            // set music
            if (_currentScene.Music > 0 && _currentScene.Music != _lastConversationMusicId)
            {
                _lastConversationMusicId = _currentScene.Music;
                AudioManager.Instance.PlayMusic(_lastConversationMusicId);
            }
        }

        /// <summary>
        /// Closes the view. Images with no sprite are hidden at once so only real images fade. With
        /// isFade, the canvas alpha tweens from 1 to 0 over FadeOutDuration with InQuart and both
        /// character images fade out in place; without it the alpha drops to 0 and completion runs
        /// at once. The transition flag and input lock stay set until OnSceneFadeOutComplete.
        /// </summary>
        private void OnSceneFadeOut(bool isFade = true)
        {
            _isInTransition = true;
            StopCharSE();
            EventSystemManager.Instance.ResumeLock();
            EventSystemManager.Instance.Lock(string.Empty);
            // hide images without sprite right away
            if (LeftChar.sprite == null)
            {
                Utilities.SetActive(LeftChar.gameObject, false);
            }
            if (RightChar.sprite == null)
            {
                Utilities.SetActive(RightChar.gameObject, false);
            }
            if (CoverImage.sprite == null)
            {
                Utilities.SetActive(CoverImage.gameObject, false);
            }
            if (Background.sprite == null)
            {
                Utilities.SetActive(Background.gameObject, false);
            }
            if (isFade)
            {
                CanvasGroup.interactable = false;
                DOTween.To((val) => { CanvasGroup.alpha = val; }, 1, 0, FadeOutDuration).SetEase(Ease.InQuart).OnComplete(OnSceneFadeOutComplete).SetUpdate(true);
                // CharacterBySide falls back to any character, so both images fade whenever the
                // scene has a character; with isMove false, the side passed has no effect.
                CharacterInStory right = CharacterBySide(MasterAlign.Left);
                if (right != null) {
                    OnFadeCharacter(LeftChar, right.Side, false, null, false);
                }
                CharacterInStory left = CharacterBySide(MasterAlign.Right);
                if (left != null)
                {
                    OnFadeCharacter(RightChar, left.Side, false, null, false);
                }
            }
            else
            { 
                CanvasGroup.alpha = 0;
                OnSceneFadeOutComplete();
            }
        }

        /// <summary>
        /// Resets view state, restores pitch, stops the voice and typing sound, and restores or
        /// stops music. The asset release and the hand-off to ConversationManager run only when
        /// _currentIndex has passed the last scene, so a close forced mid-conversation by a
        /// repeated OnShowConversation or ShowChapterTitle skips them.
        /// </summary>
        private void OnSceneFadeOutComplete()
        {
            // Resetting the counter keeps OnTapDialog from waiting on loads requested by the
            // closed conversation.
            _countLoadImg = 0;
            _isInTransition = false;
            _isShowConversation = false;
            EventSystemManager.Instance.Unlock(string.Empty);
            CanvasGroup.blocksRaycasts = false;
            if (!Utilities.FloatEqual(_lastSoundPitch, AudioManager.Instance.SoundPitch, float.Epsilon))
            {
                AudioManager.Instance.SoundPitch = _lastSoundPitch;
            }
            Utilities.SetActive(Clickable.gameObject, false);
            template1Char.SetActiveScale(false);
            template2Char.SetActiveScale(false);
            templateInBattle.SetActiveScale(false);
            Utilities.SetActive(SkippAllConversation, false);
            Utilities.SetActive(Background.gameObject, false);
            Utilities.SetActive(CoverImage.gameObject, false);
            Utilities.SetActive(LeftChar.gameObject, false);
            Utilities.SetActive(RightChar.gameObject, false);
            // clear cache character voice last
            if (_lastCharacterVoiceId > 0)
            {
                AudioManager.Instance.ClearCacheById(_lastCharacterVoiceId);
            }
            // Stop type SE
            AudioManager.Instance.StopSound(Service<MasterSettingService>.Instance.GetMusicByType("TypeMessage"));
            // restore last BGM
            if (_lastMainBGM > 0)
            {
                // BGM that was playing at the first scene is resumed; otherwise any conversation
                // music is stopped. Both ids are then zeroed for the next conversation.
                AudioManager.Instance.PlayMusic(_lastMainBGM);
            } else if (_lastConversationMusicId > 0)
            {
                AudioManager.Instance.StopMusic();
            }
            _lastMainBGM = 0;
            _lastConversationMusicId = 0;
            // force unload sprite caching for force memory save
            if (_currentIndex >= _conversationScenes.Count)
            {                
                // Each list is drained from the front: the sprite or prefab is released and then
                // removed, until the list is empty.
                while (_idBackgrounds.Count > 0)
                {
                    AssetManager.Instance.ForceUnloadSprite(_idBackgrounds[0]);                    
                    _idBackgrounds.RemoveAt(0);
                }
                while (_idCharacters.Count > 0)
                {
                    AssetManager.Instance.ForceUnloadSprite(_idCharacters[0]);
                    _idCharacters.RemoveAt(0);
                }
                foreach (Transform t in LeftEmojiHolder)
                {
                    UnityEngine.Object.Destroy(t.gameObject);
                }
                foreach (Transform t in RightEmojiHolder)
                {
                    UnityEngine.Object.Destroy(t.gameObject);
                }
                while (_idEmojis.Count > 0)
                {
                    AssetLoaderManager.Instance.DestroyPrefabById(_idEmojis[0]);
                    _idEmojis.RemoveAt(0);
                }
                // ConversationManager is told to continue only after a full pass through the
                // scenes.
                Singleton<ConversationManager>.Instance.CloseAndCheckNextConverstion();
            }
            // Fires once, like OnFadeInCompleteTrigger: it is cleared before it is invoked.
            if (OnFadeOutTrigger != null) {
                var onfadeOut = OnFadeOutTrigger;
                OnFadeOutTrigger = null;
                onfadeOut();
            }
        }
        #endregion
        #endregion
        #region SOUND
        /// <summary>
        /// Play fade in/out se
        /// </summary>
        /// <param name="id"></param>
        private void PlayFadeSE(long id)
        {
            // A zero id plays nothing; CheckNextScene passes the fade-out SE, while OnLoadScene
            // and OnSceneFadeInComplete pass the fade-in SE.
            if (id != 0)
            {
                AudioManager.Instance.PlaySound(id, null);
            }
        }
        /// <summary>
        /// Play character voice in scene - play 1 time for scene
        /// </summary>
        /// <param name="id"></param>
        private void PlayCharSE(long id, ref long lastId)
        {
            // When the voice changes, the previous one is stopped and its cache cleared before the
            // new one plays. A zero id plays nothing and leaves lastId as it was: with lastId 5
            // and id 0, voice 5 is stopped and cleared but lastId stays 5.
            if (lastId != id && lastId != 0) {
                // switch se -> stop current -> remove cache
                AudioManager.Instance.StopSound(lastId);
                AudioManager.Instance.ClearCacheById(lastId);
            }
            if (id != 0)
            {
                lastId = id;
                AudioManager.Instance.PlayStoryVoice(id, null);
            }
        }
        /// <summary>
        /// Stop current char se if exist
        /// </summary>
        private void StopCharSE()
        {
            // Called from OnSceneFadeOut and CanGoNext, so the voice stops when the view closes or
            // when a tap reaches the template.
            if (_lastCharacterVoiceId != 0)
            {
                AudioManager.Instance.StopSound(_lastCharacterVoiceId);
            }
        }
        #endregion
        #region Action
        /// <summary>
        /// Pulses the character's image up by ACTION_SCALE_UP_FACTOR and back over two yoyo loops
        /// of ACTION_DURATION, then runs action; excluded screen types, null characters and
        /// StoryActionType.None run action at once. The target scale comes from the current scale,
        /// so 0.8 goes to 0.96 and back, and a flipped negative x stays negative.
        /// </summary>
        public void OnCharacterAction(CharacterInStory character, Action action = null)
        {
            // not support char action on movie char screen
            if (_currentScreenType != StorySceneType.Map2Char
                && character != null
                && character.CharAction != StoryActionType.None) {
                Transform target = character.Side == MasterAlign.Left ? LeftChar.transform : RightChar.transform;
                target.DOScale(new Vector3(target.localScale.x * ACTION_SCALE_UP_FACTOR, target.localScale.y * ACTION_SCALE_UP_FACTOR, 1f), ACTION_DURATION).SetLoops(2, LoopType.Yoyo).OnComplete(() => {
                    if (action != null) {
                        action();
                    }
                }).SetUpdate(true);
            }
            else {
                if (action != null) {
                    action();
                }
            }
        }
        #endregion
        #region Convert
        /// <summary>
        /// Fetch template from current screen type
        /// </summary>
        private ConversationTemplate GetTemplate() {
            // Only the battle prefab is checked; LoadTemplateAsync loads it last, so a non-null
            // value means the coroutine reached its third request.
            if (templateInBattle == null) {
                return null;
            }
            // An unlisted scene type yields null, which makes OnLoadScene skip the scene.
            switch (_currentScreenType)
            {
                case StorySceneType.Battle :
                    return templateInBattle.GetComponent<ConversationTemplate>();
                case StorySceneType.Map1Char:
                    return template1Char.GetComponent<ConversationTemplate>();
                case StorySceneType.Map2Char:
                    return template2Char.GetComponent<ConversationTemplate>();
            }
            return null;
        }
        /// <summary>
        /// Hides all three prefabs, then shows the one matching _currentScreenType; an unlisted
        /// type leaves all three hidden.
        /// </summary>
        private void SetActiveScreenType() {
            templateInBattle.SetActiveScale(false);
            template1Char.SetActiveScale(false);
            template2Char.SetActiveScale(false);
            switch (_currentScreenType)
            {
                case StorySceneType.Battle:
                    templateInBattle.SetActiveScale(true);
                    break;
                case StorySceneType.Map1Char:
                    template1Char.SetActiveScale(true);
                    break;
                case StorySceneType.Map2Char:
                    template2Char.SetActiveScale(true);
                    break;
            }
        }
        /// <summary>
        /// Places rect at (x, y) relative to its anchor and mirrors x for the right side; NaN
        /// coordinates become 0. Example: x 120 and y 40 on the right give (-120, 40).
        /// </summary>
        private void SetAnchor(RectTransform rect, float x = 0, float y = 0, MasterAlign side = MasterAlign.Left) {
            float realX = 0;
            float realY = 0;
            if (!float.IsNaN(x)) {
                realX = x;
            }
            if (!float.IsNaN(y)) {
                realY = y;
            }
            int factor = side == MasterAlign.Left ? 1 : -1 ;
            rect.anchoredPosition = new Vector2(factor * realX, realY);
        }

        /// <summary>
        /// Sets the x pivot to 0 on the left and 1 on the right; flip swaps that value and negates
        /// the x scale. Example: right side flipped gives factor 1, flipMax 0, pivot x 0, and scale
        /// x 1 becomes -1. Because the current scale is negated, callers set the scale first.
        /// </summary>
        private void FlipRect(RectTransform rect, MasterAlign side, bool flip = false) {
            if (rect == null) {
                return;
            }
            int factor = side == MasterAlign.Left ? 0 : 1;
            int flipMax = (flip) ? (1 - factor) : factor;
            rect.pivot = new Vector2(flipMax, rect.pivot.y);
            Vector3 scale = rect.transform.localScale;
            rect.transform.localScale = new Vector3(flip ? scale.x * -1 : scale.x, scale.y, scale.z);
        }
        #endregion
        #region Skip
        public void OnSkipText() {
            if (_isInTransition) {
                return;
            }
        }
        #endregion
        #region ButtonEvents
        /// <summary>
        /// Number of sprite loads requested by LoadCharacter and LoadBackground whose callbacks
        /// have not run yet.
        /// </summary>
        private int _countLoadImg;
        /// <summary>
        /// Advances on tap, and is ignored while sprites are loading or a fade runs. CanGoNext must
        /// return true first; then the active character's action runs, and its completion either
        /// hands CheckNextScene to a pause action registered for this scene index or advances
        /// directly.
        /// </summary>
        public void OnTapDialog()
        {
            if (_countLoadImg > 0) {
                return;
            }
            if (_isInTransition)
            {
                // block tap while fade
                return;
            }
            if (CanGoNext())
            {
                OnCharacterAction(ActiveCharacter(), () => {
                    // PauseData is cleared before its callback runs, so the pause fires once, and
                    // the callback continues the conversation by calling the CheckNextScene it is
                    // given.
                    if (PauseData != null && PauseData.SceneIndex == _currentIndex)
                    {
                        Action<Action> callback = PauseData.PauseAction;
                        PauseData = null;
                        callback(CheckNextScene);
                    }
                    else
                    {
                        CheckNextScene();
                    }
                });
            }
        }

        /// <summary>
        /// Plays the current scene's fade-out SE, then loads the next index or, past the last one,
        /// fades the view out; that leaves _currentIndex equal to Count, so OnSceneFadeOutComplete
        /// frees the assets.
        /// </summary>
        private void CheckNextScene() {
            if (_currentScene != null)
            {
                // play fadeout SE
                PlayFadeSE(_currentScene.FadeOutSE);
            }
            _currentIndex++;
            if (_currentIndex < _conversationScenes.Count)
            {
                OnLoadScene(_currentIndex);
            }
            else
            {
                OnSceneFadeOut(true);
            }
        }

        /// <summary>
        /// Skip current scene and jump to scene has PauseTime
        /// </summary>
        public void SkipAllConversation() {
            // With PauseData, it jumps straight to the paused scene index, loads it, and hands
            // CheckNextScene to the pause action, even during a transition. Without it, setting
            // _currentIndex to Count makes the fade-out also release assets and notify
            // ConversationManager.
            if (PauseData != null)
            {
                Action<Action> OnpauseCallback = PauseData.PauseAction;
                _currentIndex = PauseData.SceneIndex;
                OnLoadScene(_currentIndex);
                PauseData = null;
                OnpauseCallback(CheckNextScene);
            }
            else
            {
                if (_isInTransition)
                {
                    return;
                }
                _currentIndex = _conversationScenes.Count;
                OnSceneFadeOut();
            }
        }

        /// <summary>
        /// Stops the current voice on every tap that reaches it, then lets the template decide
        /// through OnSkip; it relies on GetTemplate returning a template for the current scene
        /// type.
        /// </summary>
        private bool CanGoNext()
        {
            StopCharSE();
            return GetTemplate().OnSkip();
        }
        #endregion
    }
}
