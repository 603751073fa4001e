/*
 * Runs the battle-preparation screen. It shows the stamina cost, fills a looping scroll list with
 * friend leader helpers, keeps at most one helper selected, and shows the selected leader's skill
 * text. Showing the view runs the refresh and load commands. LoadBattlePrepareDoneExecuted then
 * rebuilds HeroBattleDeckPrepare.SummonFriends, either from the helpers cached in
 * UserBattleDeckService or from a request, and hands the list to the scroll rect one frame later.
 * CreateViewModelDone, the IItemDelegate callback, subscribes to each row's select and unselect
 * commands. These commands change LeaderSelected and refresh the skill text. BattleDeckChanged
 * instantiates the nested deck view and caches its CanvasGroup, which BeforeShow and AfterShow
 * lock and unlock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

public class HeroBattleDeckPrepareView : HeroBattleDeckPrepareViewBase, IItemDelegate
{
    
    /// <summary>
    /// Shown only when helpers are allowed but the loaded helper list is empty.
    /// </summary>
    public Text NullFriendText;

    /// <summary>
    /// Shown instead of the helper list when CanGetLeadersHelper returns false.
    /// </summary>
    public Text CantUseHelperText;


    /// <summary>
    /// Shown and hidden through alpha, so the object stays active and keeps its layout.
    /// </summary>
    public CanvasGroup ObjStamina;
    public TextMeshProUGUI TmpStamina;
    public CurrencyViewer CurrencyViewer;
    
    
    /// <summary>
    /// Taken from the first deck view that InitView creates. It stays null until BattleDeckChanged
    /// has run with a non-null deck.
    /// </summary>
    private CanvasGroup _heroPanelCanvasGroup;

    public Text LeaderSkillText;

    /// <summary>
    /// Holds the view most recently created by InitView. Each new deck replaces the reference.
    /// </summary>
    private uFrame.MVVM.Views.ViewBase _viewBase;
    public LoopVerticalScrollRect VerticalScrollRect;
    private void Awake()
    {
        // Registers this view as the row delegate before any list is set, so every row created
        // later reaches CreateViewModelDone.
        VerticalScrollRect.Delegate = this;
    }

    public override void StaminaChanged(int arg1)
    {
        base.StaminaChanged(arg1);

        // A positive cost shows the panel, and zero or less hides it. For example, arg1 = 10 shows
        // the panel and passes -10 to the text.
        if (arg1 > 0)
        {
            ObjStamina.alpha = 1f;
            // The currency icon follows the battle type currently selected in
            // UserBattleDeckService.
            var type = Service<UserBattleDeckService>.Instance.GetCurrencyByBattleType(Service<UserBattleDeckService>
                .Instance.CurrentBattleType);
            CurrencyViewer.SetType(type);
            Utilities.SetText(TmpStamina, -arg1);
        }
        else
        {
            ObjStamina.alpha = 0f;
            Utilities.SetText(TmpStamina, string.Empty);
        }
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // On open, the skill text is refreshed and the helper load starts. The tutorial trigger
        // fires half a second later.
        if (arg1)
        {
            ExecuteRefeshLeaderSkillDescription();
            ExecuteLoadBattlePrepare();
            this.Delay(0.5f, () =>
            {
                TutorialTriggers.Set(TutorialTrigger.ShowBattlePreparePopup);
            });
        }
        else
        {
            // On close, the selection is dropped and both notices are hidden, so the next open
            // starts clean.
            HeroBattleDeckPrepare.LeaderSelected = null;
            SetActive(CantUseHelperText.gameObject, false);
            SetActive(this.NullFriendText.gameObject, false);
        }
    }


    public override void BeforeShow()
    {
        base.BeforeShow();
        // This is null until a deck view exists, so early shows skip the lock.
        if (_heroPanelCanvasGroup != null)
        {
            // Blocks input on the deck panel while the show transition runs.
            _heroPanelCanvasGroup.interactable = false;
        }
    }

    public override void AfterShow()
    {
        base.AfterShow();
        if (_heroPanelCanvasGroup != null)
        {
            _heroPanelCanvasGroup.interactable = true;

        }
        // Clears the starting flag once the screen is fully shown.
        BattleManager.Instance.IsStartingBattle = false;
    }


    public override void AfterClose()
    {
        base.AfterClose();
    }

    public override void BattleDeckChanged(HeroBattleDeckViewModel arg1)
    {
        // A null deck is ignored and the existing deck view is left in place.
        if (arg1 == null)
        {
            return;
        }
        // InitView runs as a coroutine. The per-item callback does nothing, and completion calls
        // InitViewComplete.
        Observable.FromCoroutine(() => InitView(arg1, Vector3.zero), false).Subscribe<Unit>((Unit i) =>
        {
        }, this.InitViewComplete);
    }

    public override void LoadBattlePrepareDoneExecuted(LoadBattlePrepareDoneCommand command)
    {
        base.LoadBattlePrepareDoneExecuted(command);
        // Shared finishing step. It clears Loading, fires the tutorial trigger and picks a notice.
        // For example, helpers allowed with 0 friends shows NullFriendText and hides
        // CantUseHelperText.
        Action loadDone = () =>
        {
            HeroBattleDeckPrepare.Loading = false;
            TutorialTriggers.Set(TutorialTrigger.OnLoadBattlePrepareDone);
            if (Service<UserInfoAnotherService>.Instance.CanGetLeadersHelper())
            {
                SetActive(NullFriendText.gameObject, HeroBattleDeckPrepare.SummonFriends.Count < 1);
                SetActive(CantUseHelperText.gameObject, false);
            }
            else
            {
                SetActive(NullFriendText.gameObject, false);
                SetActive(CantUseHelperText.gameObject, true);
            }
        };
        // When helpers are not allowed, any old rows and the selection are discarded, and the list
        // is emptied.
        if (!Service<UserInfoAnotherService>.Instance.CanGetLeadersHelper())
        {
            HeroBattleDeckPrepare.SummonFriends.Clear();
            HeroBattleDeckPrepare.LeaderSelected = null;
            // SetList is deferred one frame, while loadDone runs at once.
            this.DelayOneFrame(() => { this.VerticalScrollRect.SetList(new List<LeaderHelper>()); });
            loadDone();
        }
        else
        {
            // Rebuilds SummonFriends from scratch with every row unselected, and clears
            // LeaderSelected.
            Action<List<LeaderHelper>> setLeaders = leaders =>
            {
                HeroBattleDeckPrepare.SummonFriends.Clear();
                HeroBattleDeckPrepare.LeaderSelected = null;
                for (int i = 0; i < leaders.Count; i++)
                {
                    var leaderHelper = leaders[i];
                    var summonScrollScrollRowData = new LeaderHelperData()
                    {
                        LeaderHelper = leaderHelper, Selected = false,
                    };
                    HeroBattleDeckPrepare.SummonFriends.Add(summonScrollScrollRowData);
                }

                this.DelayOneFrame(
                    () => { this.VerticalScrollRect.SetList(HeroBattleDeckPrepare.SummonFriends); });
                loadDone();
            };
            // Cached helpers are reused. Otherwise they are requested, appended to the cache and
            // read back through GetHelpersActual. An empty response leaves the cache empty, so the
            // next load requests again.
            if (Service<UserBattleDeckService>.Instance.Helpers.Count > 0)
            {
                var leaders = Service<UserBattleDeckService>.Instance.GetHelpersActual();
                setLeaders(leaders);
            }
            else
            {
                Service<UserInfoAnotherService>.Instance.GetLeadersHelper(
                    leaders =>
                    {
                        Service<UserBattleDeckService>.Instance.Helpers.AddRange(leaders);
                        var leaders2 = Service<UserBattleDeckService>.Instance.GetHelpersActual();
                        setLeaders(leaders2);
                    });
            }
        }
    }

    public void CreateViewModelDone(object data)
    {
        // The cast throws if data is not a ViewModel. The exact type check ignores subclasses of
        // SummonFriendViewModel.
        var viewModel = (Core.MVVM.ViewModel) data;
        if (viewModel.GetType() == typeof(SummonFriendViewModel))
        {
            var summonFriend = viewModel as SummonFriendViewModel;
            // Each row's commands are routed back to this view with the row itself as the
            // argument.
            summonFriend.OnSelectCommand.Subscribe(selected => { OnSelectSummonFriend(summonFriend); });
            summonFriend.OnUnSelectCommand.Subscribe(selected => { OnUnSelectSummonFriend(); });
        }
    }

    private void OnUnSelectSummonFriend()
    {
        HeroBattleDeckPrepare.LeaderSelected = null;
        HeroBattleDeckPrepare.ExecuteRefeshLeaderSkillDescription();
    }

    /// <summary>
    /// Keeps a single selection. The previous row data, and its view model if it has one, are
    /// marked unselected before the new row is stored. The new row's own Selected flag is not set
    /// here.
    /// </summary>
    private void OnSelectSummonFriend(SummonFriendViewModel row)
    {
        if (HeroBattleDeckPrepare.LeaderSelected == null)
        {
            HeroBattleDeckPrepare.LeaderSelected = row.Data;
            HeroBattleDeckPrepare.ExecuteRefeshLeaderSkillDescription();
            return;
        }

        HeroBattleDeckPrepare.LeaderSelected.Selected = false;
        if (HeroBattleDeckPrepare.LeaderSelected.ViewModel != null)
        {
            HeroBattleDeckPrepare.LeaderSelected.ViewModel.Selected = false;
        }

        HeroBattleDeckPrepare.LeaderSelected = row.Data;
        HeroBattleDeckPrepare.ExecuteRefeshLeaderSkillDescription();
    }

    /// <summary>
    /// Creates the view for the deck, keeps the first CanvasGroup found, parents the view under
    /// this object, then yields one frame.
    /// </summary>
    private IEnumerator InitView(uFrame.MVVM.ViewModels.ViewModel viewModel, Vector3 pos, bool active = true)
    {
        _viewBase = this.InstantiateView(viewModel);

        if (_viewBase != null && _heroPanelCanvasGroup == null)
        {
            _heroPanelCanvasGroup = _viewBase.GetComponent<CanvasGroup>();
        }

        InitTrans(_viewBase, pos, active);
        yield return null;
    }

    private void InitViewComplete()
    {
    }

    private void InitTrans(Component viewBase, Vector3 pos, bool active)
    {
        // Reparents the view under this object, resets its scale to one and sets its local
        // position and active state.
        var transform = viewBase.transform;
        transform.SetParent(gameObject.transform);
        transform.localScale = Vector3.one;
        transform.localPosition = pos;
        transform.gameObject.SetActive(active);
    }

    public override void RefeshLeaderSkillDescriptionExecuted(RefeshLeaderSkillDescriptionCommand command)
    {
        base.RefeshLeaderSkillDescriptionExecuted(command);
        // Builds a temporary UserHero from the helper's master id, level and rarity, asks
        // HeroService for the skill description, and inserts it into the localized template.
        if (this.HeroBattleDeckPrepare.LeaderSelected != null && this.HeroBattleDeckPrepare.LeaderSelected.LeaderHelper != null)
        {
            var leader = this.HeroBattleDeckPrepare.LeaderSelected.LeaderHelper;
            var hero = new UserHero();
            hero.MasterId = leader.HeroMasterId;
            hero.Level = leader.HeroLevel;
            hero.Rarity = leader.HeroRarity;
            var title = Service<HeroService>.Instance.GetLeaderSkillDescription(hero);
            this.LeaderSkillText.text = string.Format(Localize.Get("HeroDeckPrepareSkillDes"), title);
        }
        else
        {
            // With no selection, or a selection without a LeaderHelper, the text falls back to the
            // no-skill text.
            this.LeaderSkillText.text = Localize.Get("HeroDeckPrepareNonSkillDes");
        }
    }
}
