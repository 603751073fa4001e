/*
 * Drives the game's tutorials and tracks their progress. Each tutorial kind maps to one reusable
 * action object. Progress is read from the locally cached UserTutorial records and written back
 * through status requests, using "Started", "Finished", or a checkpoint name for the first
 * tutorial. Entry points such as CheckTutorial, ExecuteIfNotFinished, CheckResumeTutorial and
 * CheckShowGuideFeatureAtHome check level windows, extra conditions and the stored status, then
 * call ExecuteTutorial. ExecuteTutorial disables all buttons, records the action as current, and
 * wires its OnFinish to save "Finished". Sequences of status writes run one request at a time,
 * each chained from the previous request's success callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Conversation;
using uFrame.Kernel;
using UnityEngine;
using Random = UnityEngine.Random;

public class TutorialService : Service<TutorialService>
{
    /// <summary>
    /// Set to true when ExecuteTutorial starts an action and back to false in that action's
    /// OnFinish; StopCurrentTutorial leaves it unchanged.
    /// </summary>
    public bool DisableBackKey { get; set; }

    /// <summary>
    /// Key of a local boolean that mirrors completion of the first tutorial; SetFinishTutorial
    /// writes it only after the server accepts the finished status.
    /// </summary>
    public const string IsFinishTutorialPlayerPrefsKey = "IsFinishTutorialPlayerPrefs";
    
    /// <summary>
    /// Values stored in UserTutorial.Status; a missing record or an empty status means not started,
    /// and for FirstTutorial the status may instead hold a TutorialCheckPoint name.
    /// </summary>
    public const string StartedStatus = "Started";
    public const string FinishedStatus = "Finished";

    public const string CastleRushButtonClicked = "CastleRushButtonClicked";

    public bool SkipGuideFeature;

    public TutorialService()
    {
        // _screenLog picks the analytics screen logged when a tutorial starts, and _startEndLog
        // picks the end event logged after its finished status is saved; tutorials absent from
        // both, such as CastleRush or Strengthen, log neither.
        _screenLog = new Dictionary<TutorialDefine, GADefine.TutorialValues>
        {
            {TutorialDefine.Gacha, GADefine.TutorialValues.GachaTutorial},
            {TutorialDefine.EditDeck, GADefine.TutorialValues.EditDeckTutorial},
            {TutorialDefine.Adventure, GADefine.TutorialValues.AdventureTutorial},
            {TutorialDefine.CastleTower, GADefine.TutorialValues.CastleTowerTutorial},
            {TutorialDefine.Dungeon, GADefine.TutorialValues.DungeonTutorial},
            {TutorialDefine.Arena, GADefine.TutorialValues.ArenaTutorial},
            {TutorialDefine.Raid, GADefine.TutorialValues.RaidTutorial},
            { TutorialDefine.Guild, GADefine.TutorialValues.GuildTutorial}
        };
        
        _startEndLog = new Dictionary<TutorialDefine, GADefine.TutorialValues>
        {
            {TutorialDefine.Gacha, GADefine.TutorialValues.GachaTutorial},
            {TutorialDefine.EditDeck, GADefine.TutorialValues.EditDeckTutorial},
            {TutorialDefine.Adventure, GADefine.TutorialValues.AdventureTutorial},
            {TutorialDefine.CastleTower, GADefine.TutorialValues.CastleTowerTutorial},
            {TutorialDefine.Dungeon, GADefine.TutorialValues.DungeonTutorial},
            {TutorialDefine.Arena, GADefine.TutorialValues.ArenaTutorial},
            {TutorialDefine.Raid, GADefine.TutorialValues.RaidTutorial},
            { TutorialDefine.Guild, GADefine.TutorialValues.GuildTutorial}
        };

        // Links unlockable features to their guide tutorials; only these features are considered
        // by GetAvailableGuideFeature, and GetTutorial or IsFinishTutorialOfFeature throw
        // KeyNotFoundException for any other feature.
        _tutorialMapping = new Dictionary<UnlockFeatureType, TutorialDefine>
        {
            {UnlockFeatureType.CastleTower, TutorialDefine.CastleTower},
            {UnlockFeatureType.SPDungeon, TutorialDefine.Dungeon},
            {UnlockFeatureType.Arena, TutorialDefine.Arena},
            {UnlockFeatureType.Raid, TutorialDefine.Raid},
            {UnlockFeatureType.Guild, TutorialDefine.Guild},
            {UnlockFeatureType.CastleRush, TutorialDefine.CastleRush}
        };

        // One action instance per tutorial is reused on every run; ExecuteTutorial calls OnReset
        // before onInit, so settings applied in onInit last only until the next run, and a define
        // without an entry here throws in ExecuteTutorial.
        _actionDict = new Dictionary<TutorialDefine, Tutorial.TutorialAction>
        {
             {TutorialDefine.Gacha, new Tutorial.GachaTutorial()},
             {TutorialDefine.EditDeck, new Tutorial.EditDeckTutorial()},
             {TutorialDefine.Adventure, new Tutorial.AdventureTutorial()},
             {TutorialDefine.CastleTower, new Tutorial.CastleTowerTutorial()},
             {TutorialDefine.Dungeon, new Tutorial.DungeonTutorial()},
             {TutorialDefine.Arena, new Tutorial.ArenaTutorial()},
             {TutorialDefine.Raid, new Tutorial.RaidTutorial()},
             {TutorialDefine.Guild, new Tutorial.GuildTutorial()},
             {TutorialDefine.CastleRush, new Tutorial.CastleRushTutorial()},
             {TutorialDefine.Strengthen, new Tutorial.StrengthenTutorial()},
             {TutorialDefine.Overlimit, new Tutorial.OverlimitTutorial()},
             {TutorialDefine.SellHero, new Tutorial.SellHeroTutorial()},
             {TutorialDefine.RankUp, new Tutorial.RankUpTutorial()},
             {TutorialDefine.Guerrilla, new Tutorial.GuerrillaTutorial()},
        };

        // Extra predicates checked after the level window in CheckCondition; a tutorial without an
        // entry passes this part.
        _tutorialConditions = new Dictionary<TutorialDefine, Func<bool>>
        {
            {TutorialDefine.Adventure, AdventureCondition}
        };
    }

    /// <summary>
    /// Adventure qualifies only while the first mission is still uncleared.
    /// </summary>
    private bool AdventureCondition()
    {
        // 최초 스테이지를 클리어하지 않았을 경우
        return !Service<UserChapterService>.Instance.IsClearFirstMission();
    }

    private Dictionary<TutorialDefine, GADefine.TutorialValues> _screenLog;
    private Dictionary<TutorialDefine, GADefine.TutorialValues> _startEndLog;

    /// <summary>
    /// Stored locally through PlayerPrefsX, separately from the server-side tutorial records.
    /// </summary>
    public bool IsFinishTutorialPlayerPrefs
    {
        get { return PlayerPrefsX.GetBool(IsFinishTutorialPlayerPrefsKey); }
        set { PlayerPrefsX.SetBool(IsFinishTutorialPlayerPrefsKey, value); }
    }

    private Dictionary<TutorialDefine, Tutorial.TutorialAction> _actionDict;
    private Tutorial.TutorialAction _currentTutorialAction;
    private TutorialDefine _currentTutorialDefine;

    /// <summary>
    /// While true, IsFinish reports every tutorial as finished and IsNotStarted reports none as not
    /// started.
    /// </summary>
    private bool _disableAllTutorial = false;
    /// <summary>
    /// True from the moment CheckResumeTutorial queues a resume on the home service until that
    /// queued action runs; IsWaitingOrRunningTutorial treats this period as busy.
    /// </summary>
    private bool _isWaitingTutorial = false;
    private readonly Dictionary<TutorialDefine, Func<bool>> _tutorialConditions;

    /// <summary>
    /// The level window is checked first, and the short-circuit &amp;&amp; skips the custom
    /// predicate when the level check fails.
    /// </summary>
    private bool CheckCondition(TutorialDefine tutorial)
    {
        return CheckLevelCondition(tutorial) &&
               (_tutorialConditions.TryGetValue(tutorial, out var condition) ? condition() : true);
    }

    /// <summary>
    /// A tutorial is eligible only inside its level window, from the lowest unlock level of its
    /// feature up to, but excluding, the next higher unlock level among all features. With unlock
    /// levels 10 and 15, a tutorial at 10 passes at user level 12 and fails at level 15. A tutorial
    /// with no mapped feature, such as Gacha, gets 0 as its start, so it passes only below the
    /// smallest positive unlock level.
    /// </summary>
    private bool CheckLevelCondition(TutorialDefine tutorial)
    {
        var unlockOf = GetUnlockLevelOf(tutorial);
        var unlockLevelOfNext = GetUnlockLevelOfNext(tutorial);
        var userLevel = Service<UserInfoService>.Instance.UserInfo.Level;
        if (userLevel < unlockOf)
        {
            return false;
        }

        // When no higher unlock level exists, the next level comes back as 0, so this upper bound
        // does not apply and the window stays open.
        if (unlockLevelOfNext > unlockOf && unlockLevelOfNext <= userLevel)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Scans the fixed order and acts only on the first tutorial that needs resuming. It disables
    /// all buttons and marks waiting at once, so nothing else starts before the home queue runs.
    /// The queued action pauses home, undoes both flags, and re-checks the tutorial, passing Resume
    /// as onFinish so home continues after the tutorial or at once if the tutorial no longer
    /// applies.
    /// </summary>
    public void CheckResumeTutorial()
    {
        var listTutorialOrder = new List<TutorialDefine>
        {
            TutorialDefine.Gacha,
            TutorialDefine.EditDeck,
            TutorialDefine.Adventure,
            TutorialDefine.CastleTower,
            TutorialDefine.Dungeon,
            TutorialDefine.Arena,
            TutorialDefine.Raid,
            TutorialDefine.Guild,
            TutorialDefine.CastleRush,
        };
        foreach (var tutorialDefine in listTutorialOrder)
        {
            var needResumeTutorialDefine = tutorialDefine;
            if (NeedResumeTutorial(needResumeTutorialDefine))
            {
                ButtonCommon.SetDisableAllButton();
                SetIsWaitingTutorial(true);
                Service<HomeService>.Instance.QueueAction(next =>
                {
                    Service<HomeService>.Instance.Pause();
                    ButtonCommon.ResetDisableAllButton();
                    SetIsWaitingTutorial(false);
                    CheckResumeTutorial(needResumeTutorialDefine, Service<HomeService>.Instance.Resume);
                });
                break;
            }
        }
    }
    
    /// <summary>
    /// Throws KeyNotFoundException for a feature that has no entry in _tutorialMapping.
    /// </summary>
    public bool IsFinishTutorialOfFeature(UnlockFeatureType feature)
    {
        var tutorialDefine = _tutorialMapping[feature];
        return IsFinish(tutorialDefine);
    }
    
    public TutorialDefine GetTutorial(UnlockFeatureType feature)
    {
        return _tutorialMapping[feature];
    }

    /// <summary>
    /// Re-evaluates the tutorial when the queued home action actually runs, because its status may
    /// have changed since it was queued.
    /// </summary>
    private void CheckResumeTutorial(TutorialDefine tutorial, Action onFinish)
    {
        if (NeedResumeTutorial(tutorial))
        {
            // begin tutorial
            ExecuteTutorial(tutorial, null, onFinish);
        }
        else
        {
            onFinish?.Invoke();
        }
    }

    public void SetStarted(TutorialDefine tutorial, Action onSuccess = null)
    {
        SetTutorialStatus(tutorial, StartedStatus, onSuccess);
    }

    /// <summary>
    /// After the eligibility gate, EditDeck and Adventure resume as soon as their predecessor is
    /// finished and they are not, even with no stored record. Other tutorials need a non-empty
    /// status other than Finished, and CastleRush needs exactly Started. For example, Adventure
    /// with EditDeck finished and no record returns true, while Arena with no record returns false.
    /// </summary>
    public bool NeedResumeTutorial(TutorialDefine tutorial)
    {
        if (!CheckCondition(tutorial))
        {
            return false;
        }

        switch (tutorial)
        {
            case TutorialDefine.EditDeck:
            {
                if (IsFinish(TutorialDefine.Gacha) && !IsFinish(tutorial))
                {
                    return true;
                }

                break;
            }
            case TutorialDefine.Adventure:
            {
                if (IsFinish(TutorialDefine.EditDeck) && !IsFinish(tutorial))
                {
                    return true;
                }

                break;
            }
        }

        var userTutorial = GetUserTutorial(tutorial);

        if (tutorial == TutorialDefine.CastleRush)
        {
            // castle rush tutorial
            return userTutorial != null && userTutorial.Status == StartedStatus;
        }


        return userTutorial != null &&
               !string.IsNullOrEmpty(userTutorial.Status) &&
               userTutorial.Status != FinishedStatus;
    }
    
    /// <summary>
    /// Returns an empty string when no record exists, so callers can treat a missing record and an
    /// empty status alike.
    /// </summary>
    private string GetTutorialStatus(TutorialDefine tutorial)
    {
        var userTutorial = GetUserTutorial(tutorial);

        if (userTutorial != null)
        {
            return userTutorial.Status;
        }

        return string.Empty;
    }

    /// <summary>
    /// Set in ExecuteTutorial and cleared by the action's OnFinish or by StopCurrentTutorial.
    /// </summary>
    public bool IsRunningTutorial()
    {
        return _currentTutorialAction != null;
    }


    public bool IsWaitingTutorial()
    {
        return _isWaitingTutorial;
    }

    public void SetIsWaitingTutorial(bool value)
    {
        _isWaitingTutorial = value;
    }

    /// <summary>
    /// True only while Strengthen is the current action and its finished status is not yet stored
    /// locally.
    /// </summary>
    public bool IsTutorialStrengthen()
    {
        return IsRunningTutorial(TutorialDefine.Strengthen) && !IsFinish(TutorialDefine.Strengthen);
    }

    public bool IsTutorialOverlimit()
    {
        return IsRunningTutorial(TutorialDefine.Overlimit) && !IsFinish(TutorialDefine.Overlimit);
    }

    /// <summary>
    /// Resets the disabling of all buttons even when no action is current, and clears every
    /// TutorialEvent listener. It writes no status and does not run any onFinish callbacks.
    /// </summary>
    public void StopCurrentTutorial()
    {
        ButtonCommon.ResetDisableAllButton();
        if (_currentTutorialAction != null)
        {
            _currentTutorialAction.Stop();
            _currentTutorialAction = null;
        }

        EventNotifier<TutorialEvent>.Instance.Clear();
    }

    /// <summary>
    /// Sends Finished with no callback and stops the action immediately, without waiting for the
    /// server reply.
    /// </summary>
    public void SetFinishCurrentTutorial()
    {
        if (IsRunningTutorial())
        {
            SetFinish(_currentTutorialDefine, null);
            StopCurrentTutorial();
        }
    }

    public bool IsWaitingOrRunningTutorial()
    {
        return IsWaitingTutorial() || IsRunningTutorial();
    }

    public bool IsRunningTutorial(TutorialDefine tutorial)
    {
        return IsRunningTutorial() && _currentTutorialDefine == tutorial;
    }

    /// <summary>
    /// Also true while the first tutorial's record holds a checkpoint name, because only the exact
    /// Finished status counts as finished.
    /// </summary>
    public bool IsTutorial()
    {
        return !IsFinish(TutorialDefine.FirstTutorial);
    }

    public bool IsFinishTutorial()
    {
        return IsFinish(TutorialDefine.FirstTutorial);
    }

    /// <summary>
    /// Started, empty and checkpoint statuses all count as not finished.
    /// </summary>
    public bool IsFinish(TutorialDefine tutorialDefine)
    {
        if (_disableAllTutorial)
        {
            return true;
        }

        var userTutorial = GetUserTutorial(tutorialDefine);

        return userTutorial != null && userTutorial.Status == FinishedStatus;
    }

    public bool IsNotStarted(TutorialDefine tutorialDefine)
    {
        if (_disableAllTutorial)
        {
            return false;
        }

        var userTutorial = GetUserTutorial(tutorialDefine);

        return userTutorial == null || string.IsNullOrEmpty(userTutorial.Status);
    }

    /// <summary>
    /// The local flag is set only inside the success callback, so a failed request leaves it false.
    /// </summary>
    public void SetFinishTutorial(Action onSuccess = null)
    {
        SetFinish(TutorialDefine.FirstTutorial, () =>
        {
            // 파일로도 저장
            IsFinishTutorialPlayerPrefs = true;

            onSuccess?.Invoke();
        });
    }

    /// <summary>
    /// Deletes the stored status of each tutorial that has an action, except FirstTutorial, one
    /// request after another.
    /// </summary>
    public void ResetGuideForFeatures()
    {
        var queue = new Queue<TutorialDefine>();
        foreach (var tutorial in _actionDict)
        {
            var define = tutorial.Key;
            if (define != TutorialDefine.FirstTutorial)
            {
                queue.Enqueue(define);
            }
        }

        DeleteStatusQueue(queue, () => { Debug.Log("Success"); });
    }

    /// <summary>
    /// Each next delete is issued only from the previous request's success callback, in dictionary
    /// enumeration order; if a request never calls back, the remaining tutorials are not processed
    /// and onSuccess never runs.
    /// </summary>
    private void DeleteStatusQueue(Queue<TutorialDefine> queue, Action onSuccess = null)
    {
        if (queue.Count > 0)
        {
            var tutorial = queue.Dequeue();
            DeleteTutorialStatus(tutorial, () =>
            {
                Debug.Log("Delete: " + tutorial);
                DeleteStatusQueue(queue, onSuccess);
            });
        }
        else
        {
            onSuccess?.Invoke();
        }
    }

    /// <summary>
    /// Marks every feature tutorial as finished one after another; tutorials already finished
    /// locally continue at once without a request.
    /// </summary>
    public void SkipGuideForFeatures(Action onSuccess = null)
    {
        var queue = new Queue<TutorialDefine>();
        foreach (var tutorial in _actionDict)
        {
            var define = tutorial.Key;
            if (define != TutorialDefine.FirstTutorial)
            {
                queue.Enqueue(define);
            }
        }

        SetFinishQueue(queue, onSuccess);
    }

    /// <summary>
    /// Works like DeleteStatusQueue: it recurses from each SetFinish callback until the queue is
    /// empty, then runs onSuccess.
    /// </summary>
    private void SetFinishQueue(Queue<TutorialDefine> queue, Action onSuccess = null)
    {
        if (queue.Count > 0)
        {
            var tutorial = queue.Dequeue();
            SetFinish(tutorial, () =>
            {
                Debug.Log("Finish: " + tutorial);
                SetFinishQueue(queue, onSuccess);
            });
        }
        else
        {
            onSuccess?.Invoke();
        }
    }

    /// <summary>
    /// When the record already says Finished, onSuccess runs synchronously with no request.
    /// Otherwise the end analytics event is logged, if one is mapped, only after the server call
    /// succeeds.
    /// </summary>
    public void SetFinish(TutorialDefine tutorial, Action onSuccess = null)
    {
        var userTutorial = GetUserTutorial(tutorial);

        if (userTutorial == null || userTutorial.Status != FinishedStatus)
        {
            var request = new UpdateTutorialStatusRequest
            {
                TutorialDefine = tutorial,
                Status = FinishedStatus
            };

            request.Request(() =>
            {
                if (_startEndLog.ContainsKey(tutorial))
                {
                    GoogleAnalyticHelper.Instance.LogTutorialEventEnd(_startEndLog[tutorial]);
                }

                onSuccess?.Invoke();
            });
        }
        else
        {
            onSuccess?.Invoke();
        }
    }

    /// <summary>
    /// Scans all cached user tutorial records on each call; if several records share a define, the
    /// first one found wins.
    /// </summary>
    private UserTutorial GetUserTutorial(TutorialDefine tutorialDefine)
    {
        var userTutorials = DataService<long, UserData>.Instance.GetAll<UserTutorial>();
        return userTutorials.FirstOrDefault(x => x.TutorialDefine == tutorialDefine);
    }


    /// <summary>
    /// Deletes the stored status first and only then runs the tutorial; Started is requested right
    /// after the action begins, without waiting for a reply.
    /// </summary>
    public void ResetAndCheck(TutorialDefine tutorial)
    {
        DeleteTutorialStatus(tutorial, () =>
        {
            ExecuteTutorial(tutorial, null, null);
            SetTutorialStatus(tutorial, StartedStatus);
        });
    }

    /// <summary>
    /// Runs the tutorial whatever its status or conditions and writes no Started status, although
    /// completion still writes Finished through OnFinish.
    /// </summary>
    public void ForceTutorial(TutorialDefine tutorial)
    {
        ExecuteTutorial(tutorial, null, null);
    }

    /// <summary>
    /// Starts only tutorials that were never started and currently meet their conditions; in every
    /// other case onFinish runs at once through ActionUtil.Execute.
    /// </summary>
    public void CheckTutorial(TutorialDefine tutorial, Action<Tutorial.TutorialAction> onInit = null,
        Action onFinish = null)
    {
        if (IsNotStarted(tutorial) && CheckCondition(tutorial))
        {
            ExecuteTutorial(tutorial, onInit, onFinish);
            SetTutorialStatus(tutorial, StartedStatus);
        }
        else
        {
            ActionUtil.Execute(onFinish);
        }
    }

    /// <summary>
    /// Also reruns a tutorial that was started earlier but never finished; the action starts again
    /// from its reset state.
    /// </summary>
    public void ExecuteIfNotFinished(TutorialDefine tutorial, Action<Tutorial.TutorialAction> onInit = null,
        Action onFinish = null)
    {
        if (!IsFinish(tutorial))
        {
            ExecuteTutorial(tutorial, onInit, onFinish);
            SetTutorialStatus(tutorial, StartedStatus);
        }
        else
        {
            onFinish?.Invoke();
        }
    }

    /// <summary>
    /// Order matters here. Buttons are disabled and triggers cleared, then the action is reset
    /// before onInit so that the caller's settings survive. OnFinish clears the current action and
    /// the back-key flag at once, but resets the buttons and calls onFinish and then
    /// OnSetFinishSuccess only after Finished is saved.
    /// </summary>
    private void ExecuteTutorial(TutorialDefine tutorial, Action<Tutorial.TutorialAction> onInit, Action onFinish)
    {
        ButtonCommon.SetDisableAllButton();
        TutorialTriggers.Clear();
        var action = _actionDict[tutorial];
        action.OnReset();

        // Setting Action
        onInit?.Invoke(action);

        action.OnFinish = () =>
        {
            action.Stop();
            EventNotifier<TutorialEvent>.Instance.Clear();
            _currentTutorialAction = null;
            DisableBackKey = false;
            SetFinish(tutorial, () =>
            {
                Debug.LogWarning("Finish Tutorial: " + tutorial);

                ButtonCommon.ResetDisableAllButton();
                onFinish?.Invoke();
                action.OnSetFinishSuccess?.Invoke();
            });
        };

        // The action is stored as current before Execute, so OnFinish running inside Execute
        // clears it as usual.
        _currentTutorialAction = action;
        _currentTutorialDefine = tutorial;
        DisableBackKey = true;
        action.Execute();
        // The Gacha tutorial logs two screens: HeroRecruiting here and its own mapped screen just
        // below.
        if (tutorial == TutorialDefine.Gacha)
        {
            GoogleAnalyticHelper.Instance.LogTutorialScreen(GADefine.TutorialValues.HeroRecruiting);
        }

        if (_screenLog.ContainsKey(tutorial))
        {
            GoogleAnalyticHelper.Instance.LogTutorialScreen(_screenLog[tutorial]);
        }
    }

    /// <summary>
    /// Marks the first tutorial finished without setting the local PlayerPrefs flag, unlike
    /// SetFinishTutorial.
    /// </summary>
    public void SkipTutorial()
    {
        SetFinish(TutorialDefine.FirstTutorial, null);
    }


    /// <summary>
    /// Always sends a request, with no check against the locally cached status.
    /// </summary>
    public void SetTutorialStatus(TutorialDefine tutorial, string status, Action onSuccess = null)
    {
        var request = new UpdateTutorialStatusRequest
        {
            TutorialDefine = tutorial,
            Status = status
        };

        request.Request(onSuccess);
    }

    /// <summary>
    /// Sends no request when no local record exists, and then onSuccess runs synchronously.
    /// </summary>
    public void DeleteTutorialStatus(TutorialDefine tutorial, Action onSuccess = null)
    {
        if (GetUserTutorial(tutorial) != null)
        {
            var request = new DeleteTutorialStatusRequest
            {
                TutorialDefine = tutorial
            };

            request.Request(onSuccess);
        }
        else
        {
            onSuccess?.Invoke();
        }
    }

    /// <summary>
    /// GetTutorialStage1 returns the stage with the lowest Id and GetTutorialStage2 the one with
    /// the highest; with a single stage both return the same record, and with none both return
    /// null.
    /// </summary>
    public MasterTutorialStage GetTutorialStage1()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterTutorialStage>().OrderBy(item => item.Id)
            .FirstOrDefault();
    }

    public MasterTutorialStage GetTutorialStage2()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterTutorialStage>().OrderByDescending(item => item.Id)
            .FirstOrDefault();
    }

    public MasterSettingTutorial GetSetting()
    {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingTutorial>();
    }
    
    /// <summary>
    /// Parses the first tutorial's status as a TutorialCheckPoint name and compares the enum
    /// values; a stored value of 3 checked against a checkpoint of 2 returns true. A status that is
    /// not a checkpoint name, such as Finished or empty, makes Enum.Parse throw, and the exception
    /// propagates.
    /// </summary>
    public bool IsFinishCheckPoint(TutorialCheckPoint checkPoint)
    {
        var tutorial = GetUserTutorial(TutorialDefine.FirstTutorial);

        if (tutorial != null)
        {
            try
            {
                var status = (int)Enum.Parse(typeof(TutorialCheckPoint), tutorial.Status);
                return status >= (int)checkPoint;
            }
            catch
            {
                throw;
            }
        }

        return false;
    }

    /// <summary>
    /// Writes the checkpoint name only when it is not already reached, so the stored checkpoint is
    /// never moved backward by this method.
    /// </summary>
    public void SetFinishCheckPoint(TutorialCheckPoint checkPoint, Action onSuccess = null)
    {
        if (IsFinishCheckPoint(checkPoint))
        {
            onSuccess?.Invoke();
        }
        else
        {
            var request = new UpdateTutorialStatusRequest
            {
                TutorialDefine = TutorialDefine.FirstTutorial,
                Status = checkPoint.ToString()
            };

            request.Request(onSuccess);
        }
    }

    public void WaitForListStory(List<long> listStoryId, Action onSuccess)
    {
        WaitForListStory(listStoryId, null, onSuccess);
    }

    /// <summary>
    /// With an empty list, onSuccess is invoked directly, and a null onSuccess then throws.
    /// Otherwise onSuccess runs when the conversation view fires its fade-out trigger.
    /// </summary>
    public void WaitForListStory(List<long> listStoryId, PauseData pauseData, Action onSuccess)
    {
        if (listStoryId.Count > 0)
        {
            ConversationManager.Instance.ConversationView.ResetLastBackgroundId();
            ConversationManager.Instance.OnShow(listStoryId);
            ConversationManager.Instance.ConversationView.PauseData = pauseData;
            ConversationManager.Instance.ConversationView.OnFadeOutTrigger = onSuccess;
        }
        else
        {
            onSuccess.Invoke();
        }
    }

    /// <summary>
    /// For an id with no MasterStory, onSuccess runs at once and no conversation is shown.
    /// </summary>
    public void ShowStory(long storyId, Action onSuccess = null)
    {
        var story = DataService<long, MasterData>.Instance.Get<MasterStory>(storyId);
        if (story != null)
        {
            ConversationManager.Instance.ConversationView.ResetLastBackgroundId();
            ConversationManager.Instance.OnShow(storyId, true);
            ConversationManager.Instance.ConversationView.OnFadeOutTrigger = onSuccess;
        }
        else
        {
            onSuccess?.Invoke();
        }
    }

    /// <summary>
    /// Returns the Story of the first entry whose key matches, or 0 when the setting, its keys or a
    /// match is missing.
    /// </summary>
    public long GetStoryByKey(string key)
    {
        var setting = GetSetting();
        if (setting != null)
        {
            if (setting.StoryKeys != null)
            {
                foreach (var storyKey in setting.StoryKeys)
                {
                    if (storyKey.Key == key)
                    {
                        return storyKey.Story;
                    }
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Each NotifyShow overload defers its notification by 0.2 through Runner.Delay instead of
    /// firing it at once.
    /// </summary>
    public void NotifyShow(string eventType)
    {
        Runner.Delay(0.2f, () => { EventNotifier<TutorialEvent>.Instance.Notify(eventType); });
    }

    public void NotifyShow(TutorialTrigger flag)
    {
        Runner.Delay(0.2f, () => { TutorialTriggers.Set(flag); });
    }

    public void NotifyShow(string eventType, bool value)
    {
        Runner.Delay(0.2f, () => { EventNotifier<TutorialEvent>.Instance.Notify(eventType, value); });
    }

    /// <summary>
    /// Picks uniformly among master heroes whose ids are not in the list; Random.Range excludes the
    /// upper bound for ints. If every hero is excluded, the list is empty and the index throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public long GetRandomHero(List<long> listCurrentHero)
    {
        var filter = new HashSet<long>();
        listCurrentHero.ForEach(x => filter.Add(x));
        var allHero = DataService<long, MasterData>.Instance.GetAll<MasterHero>();
        var randomList = new List<long>();
        foreach (var hero in allHero)
        {
            if (!filter.Contains(hero.Id))
            {
                randomList.Add(hero.Id);
            }
        }

        return randomList[Random.Range(0, randomList.Count)];
    }

    /// <summary>
    /// A setting value of 0 or less means no tutorial gacha, so no id matches; IsTutorialDungeon
    /// follows the same rule.
    /// </summary>
    public bool IsTutorialGacha(long gachaId)
    {
        var setting = GetSetting();
        return setting.Gacha > 0 && gachaId == setting.Gacha;
    }

    public bool IsTutorialDungeon(long dungeonId)
    {
        var setting = GetSetting();
        return setting.Dungeon > 0 && dungeonId == setting.Dungeon;
    }

    public long GetTutorialGacha()
    {
        var setting = GetSetting();
        return setting.Gacha;
    }

    public long GetTutorialGachaGroup()
    {
        var setting = GetSetting();
        return setting.GachaGroup;
    }

    public long GetTutorialDungeon()
    {
        var setting = GetSetting();
        return setting.Dungeon;
    }

    /// <summary>
    /// Looks up the rush stage whose id is the CastleRush value in the tutorial settings.
    /// </summary>
    public MasterRushStage GetTutorialCastleRush()
    {
        return DataService<long, MasterData>.Instance.Get<MasterRushStage>(GetSetting().CastleRush);
    }

    /// <summary>
    /// The overloads default to level 1 and rarity Two with a new GUID-based id;
    /// CreateUserHeroMinRarity uses rarity One instead.
    /// </summary>
    public UserHero CreateUserHero(long heroId)
    {
        return Service<HeroService>.Instance.CreateUserHero(heroId, 1, RarityType.Two, GuidHelper.NewGuidLong());
    }

    public UserHero CreateUserHeroMinRarity(long heroId)
    {
        return Service<HeroService>.Instance.CreateUserHero(heroId, 1, RarityType.One, GuidHelper.NewGuidLong());
    }

    public UserHero CreateUserHero(long heroId, long userHeroId)
    {
        return Service<HeroService>.Instance.CreateUserHero(heroId, 1, RarityType.Two, userHeroId);
    }

    public UserHero CreateUserHero(long heroId, RarityType rarity, int level, long userHeroId)
    {
        return Service<HeroService>.Instance.CreateUserHero(heroId, level, rarity, userHeroId);
    }

    public UserHero CreateUserHero(long heroId, RarityType rarity, int level)
    {
        return CreateUserHero(heroId, rarity, level, GuidHelper.NewGuidLong());
    }

    public void ShowStory(string key, Action onSuccess = null)
    {
        var storyId = GetStoryByKey(key);
        ShowStory(storyId, onSuccess);
    }

    /// <summary>
    /// The rank-up screen opens whether or not the tutorial runs. The dressing-room flag is applied
    /// in onInit, after the action is reset, and the screen trigger fires 0.2 after the screen
    /// shows.
    /// </summary>
    public void RankUpTutorial(bool fromDressingRoom = false)
    {
        ExecuteIfNotFinished(TutorialDefine.RankUp, action =>
        {
            var rankUpTutorial = (Tutorial.RankUpTutorial) action;
            rankUpTutorial.IsFromDressingRoom = fromDressingRoom;
        });
        
        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(HeroRankUpNewViewModel), 
            AfterShow = _ => NotifyShow(TutorialTrigger.ShowRankUpScreen),
        });
    }

    /// <summary>
    /// Rank-up heroes are created at level 30, with rarity Four unless a rarity is given.
    /// </summary>
    public UserHero CreateHeroRankUp(long heroId, long userHeroId)
    {
        return CreateUserHero(heroId, RarityType.Four, 30, userHeroId);
    }

    public UserHero CreateHeroRankUp(long heroId, long userHeroId, RarityType rarity)
    {
        return CreateUserHero(heroId, rarity, 30, userHeroId);
    }

    /// <summary>
    /// A one-shot hook that removes itself before running onClick, so later clicks skip it even if
    /// onClick throws.
    /// </summary>
    public void InitOnClick(AnimButton animButton, Action onClick)
    {
        animButton.BeforeOnClick = () =>
        {
            animButton.BeforeOnClick = null;
            onClick?.Invoke();
        };
    }

    public bool IsGachaTutorialPackage(GachaPackButtonView packageView)
    {
        return packageView.GachaPack != null && packageView.GachaPack.UserGacha != null && IsTutorialGacha(packageView.GachaPack.UserGacha.MasterId);
    }

    private readonly Dictionary<UnlockFeatureType, TutorialDefine> _tutorialMapping;

    public bool IsRunningCastleRush()
    {
        return IsRunningTutorial(TutorialDefine.CastleRush);
    }

    /// <summary>
    /// When a guide feature is available, it closes the newbie quest and hands the tutorial to
    /// CheckTutorial; next is invoked only when no guide feature is available.
    /// </summary>
    public void CheckShowGuideFeatureAtHome(Action next = null)
    {
        var featureData = GetAvailableGuideFeature();
        if (featureData != null)
        {
            uFrameKernel.Instance.Publish(new CloseNewbieQuestCommand());
            CheckTutorial(GetTutorial(featureData.Type));
        }
        else
        {
            ActionUtil.Execute(next);
        }
    }

    public bool IsAvailableGuideFeature()
    {
        return GetAvailableGuideFeature() != null;
    }
    
    /// <summary>
    /// Returns nothing while a tutorial is waiting or running. Otherwise it walks features by
    /// ascending unlock level and returns the first mapped one whose tutorial passes CheckCondition
    /// and is unfinished. For CastleRush, the tutorial qualifies only when its status is missing,
    /// empty or Started.
    /// </summary>
    private UnlockFeatureItem GetAvailableGuideFeature()
    {
        if (!IsWaitingOrRunningTutorial())
        {
            var datas = Service<UnlockFeatureService>.Instance.GetAllUnlockFeatureData().OrderBy(x => x.UnlockLevel);
            foreach (var data in datas)
            {
                if (_tutorialMapping.ContainsKey(data.Type) && CheckCondition(GetTutorialDefine(data)))
                {
                    if (data.Type == UnlockFeatureType.CastleRush)
                    {
                        var status = GetTutorialStatus(TutorialDefine.CastleRush);
                        if (string.IsNullOrEmpty(status) || status == StartedStatus)
                        {
                            return data;
                        }
                    }
                    else if (!IsFinishTutorialOfFeature(data.Type))
                    {
                        return data;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the lowest unlock level among features that map to this tutorial, or 0 when no
    /// feature maps to it.
    /// </summary>
    private int GetUnlockLevelOf(TutorialDefine tutorial)
    {
        var feature = Service<UnlockFeatureService>.Instance.GetAllUnlockFeatureData().OrderBy(x => x.UnlockLevel)
            .FirstOrDefault(x => GetTutorialDefine(x) == tutorial);
        return feature?.UnlockLevel ?? 0;
    }

    /// <summary>
    /// Returns the first unlock level strictly above the tutorial's own level, or 0 when none
    /// exists; with levels 5, 10, 10 and 20 and a tutorial at 10, the result is 20.
    /// </summary>
    private int GetUnlockLevelOfNext(TutorialDefine tutorial)
    {
        var unlockLevel = GetUnlockLevelOf(tutorial);
        var feature = Service<UnlockFeatureService>.Instance.GetAllUnlockFeatureData().OrderBy(x => x.UnlockLevel)
            .FirstOrDefault(x => x.UnlockLevel > unlockLevel);
        return feature?.UnlockLevel ?? 0;
    }

    /// <summary>
    /// Returns None for a null item or for a feature that has no mapping.
    /// </summary>
    private TutorialDefine GetTutorialDefine(UnlockFeatureItem unlockFeatureItem)
    {
        if (unlockFeatureItem != null && _tutorialMapping.ContainsKey(unlockFeatureItem.Type))
        {
            return _tutorialMapping[unlockFeatureItem.Type];
        }

        return TutorialDefine.None;
    }
}
