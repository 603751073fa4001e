/*
 * Runs the end-of-battle result popup. When the result is shown, it loads a leader hero animation
 * if the subclass asks for one, plays a win, draw or lose intro on the popup, and plays a result
 * sound. The _isTap flag gates the box tap. It opens once the win intro completes, or when the
 * intro cannot play or the popup animator is missing, and it closes again once the box animation
 * starts. When the box's SHOW animation completes, the overridable ClosePopup runs. Becoming
 * visible requests ShowBattleResult again, while hiding resets the animators and destroys the hero
 * view.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using DG.Tweening;
using TMPro;
using uFrame.Kernel;
using UniRx;

public class BattleEndStatusView : BattleEndStatusViewBase
{
    public AnimatorHelper				BoxAnimator;
    public AnimatorHelper				PopupAnimator;

    /// <summary>
    /// Gate for OnTapOpenBox, so taps made while the win intro is still running are ignored.
    /// </summary>
    protected bool					_isTap = false;

    public GameObject				goHeroAnimPrefab;
    public Transform				transHeroAnim;
    /// <summary>
    /// Created lazily by HeroLeaderChanged and reused while the view stays visible. It is destroyed
    /// and nulled on hide, so the next show builds a fresh one.
    /// </summary>
    protected ViewBase				_heroViewBase;

    public override void LoadHeroLeaderExecuted (LoadHeroLeaderCommand command)
    {
    }

	/// <summary>
	/// Always continues by executing GoContinueCommand on the bound view model.
	/// </summary>
	public override void CheckGoContinueOrOpenRewardExecuted (CheckGoContinueOrOpenRewardCommand command)
	{
		BattleEndStatus.Execute(new GoContinueCommand());
    }

    public override void ShowBattleResultExecuted (ShowBattleResultCommand command)
    {
        // Only win and lose view models are handled; any other type of BattleEndStatus does
        // nothing here.
        if (this.BattleEndStatus is BattleWinViewModel)
        {
            ShowAnimLeader();
            if (PopupAnimator != null)
            {
                PopupAnimator.gameObject.SetActive(true);
                // A Win result plays "SHOW"; any other result on a win view model plays "DRAW".
                // The completion handler compares against this same string.
                string anim = BattleEndStatus.BattleResultData.BattleResult == BattleResult.Win ? "SHOW" : "DRAW";
                // If Play returns false, no completion will arrive, so the gate is opened at once
                // in the else branch.
                if (PopupAnimator.Play(anim))
                {
                    if (BattleManager.Instance.battleViewModel != null)
                    {
                        // TestStuckResult records how far this sequence got, and each branch
                        // writes its own marker.
                        BattleManager.Instance.battleViewModel.TestStuckResult = "PopupAnimator play okay";
                    }

                    // The handler is added with += but sets the whole event to null after the
                    // first completion, so it fires once. A completion of some other state also
                    // clears it without opening the gate.
                    PopupAnimator.OnAnimationComplete += (state) =>
                    {
                        if (BattleManager.Instance.battleViewModel != null)
                        {
                            BattleManager.Instance.battleViewModel.TestStuckResult = "PopupAnimator OnAnimationComplete";
                        }

                        if (state == anim)
                        {
                            _isTap = true;

                            Service<TutorialService>.Instance.NotifyShow(TutorialTrigger.ShowWinBoxComplete);

                            if (BattleManager.Instance.battleViewModel != null)
                            {
                                BattleManager.Instance.battleViewModel.TestStuckResult = "PopupAnimator OnAnimationComplete IN";
                            }
                        }
                        PopupAnimator.OnAnimationComplete = null;
                    };
                }
                else
                {
                    _isTap = true;

                    if (BattleManager.Instance.battleViewModel != null)
                    {
                        BattleManager.Instance.battleViewModel.TestStuckResult = "PopupAnimator cant play";
                    }
                }
            }
            else
            {
                if (BattleManager.Instance.battleViewModel != null)
                {
                    BattleManager.Instance.battleViewModel.TestStuckResult = "PopupAnimator null";
                }
                _isTap = true;
            }

            SetEventSound();
            PlaySound();
        }
        else if (this.BattleEndStatus is BattleLoseViewModel)
        {
            ShowAnimLeader();
            if (PopupAnimator != null)
            {
                PopupAnimator.gameObject.SetActive(true);
                // This lose branch leaves _isTap as it is and waits for no completion.
                PopupAnimator.Play(TriggerName.SHOW);
            }

            SetEventSound();
            PlaySound();
        }
    }

	public override void ResultDataChanged(BattleResultData arg1)
	{
	}

    /// <summary>
    /// A null leader hides any existing hero view. Otherwise the view is created once, activated
    /// and told to load the hero's animation. Once loading completes, it switches to the clip from
    /// GetAnimForHeroLeader.
    /// </summary>
    public override void HeroLeaderChanged(HeroAnimationViewModel arg1)
    {
        if (arg1 == null)
        {
            if (_heroViewBase != null)
                ViewBase.SetActive(_heroViewBase.gameObject, false);
            return;
        }

        if (_heroViewBase == null)
        {
            // The prefab is placed under transHeroAnim at the local origin with a uniform scale of
            // 0.015.
            _heroViewBase = ViewBase.InitView(this, goHeroAnimPrefab, arg1, Vector3.zero, new Vector3(0.015f, 0.015f, 0.015f), transHeroAnim);
        }

        ViewBase.SetActive(_heroViewBase.gameObject.transform, true);

        // The cast requires the prefab to carry a HeroAnimationView.
        HeroAnimationView heroAnimView = (HeroAnimationView)_heroViewBase; //save for lambda expressin
        heroAnimView.ExecuteOnLoadAnimation (arg1.Hero);
		// Each call adds another subscription. The callback takes the sender of the load command
		// as the view model to animate.
		heroAnimView.HeroAnimation.OnLoadComplete.Subscribe((command) =>
		{
			this.OnChangeHeroAnim(command.Sender as HeroAnimationViewModel);
		});
    }

    /// <summary>
    /// Plays the clip chosen by the subclass: "death" here and "idle" in the raid views.
    /// </summary>
    void OnChangeHeroAnim(HeroAnimationViewModel viewModel)
    {
        if (viewModel != null)
        {
            viewModel.ExecuteOnChangeAnimation (GetAnimForHeroLeader());
        }
    }

	protected override void InitializeViewModel (ViewModel model)
	{
		base.InitializeViewModel (model);
	}

	public override void Bind ()
	{
		base.Bind ();

        // The animators are initialised at bind time, before ShowBattleResultExecuted can call
        // Play on them.
        if (BoxAnimator != null)
        {
            this.BoxAnimator.Init();
        }

        if (PopupAnimator != null)
        {
            this.PopupAnimator.Init();
        }
	}

	public override void AfterBind ()
	{
		base.AfterBind ();
	}

    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (PopupAnimator != null)
        {
            // The popup animator's object is destroyed with this view, and the reference is
            // cleared so later null checks skip it.
            GameUtil.DestroyObj(PopupAnimator.gameObject);
            PopupAnimator = null;
        }
    }

    public virtual void ClosePopup()
    {
    }

    public void OnTapOpenBox()
	{
        // Ignored until the popup intro has opened the gate.
        if (!_isTap)
            return;

        if (BoxAnimator != null)
        {
            EventNotifier<TutorialEvent>.Instance.Notify("OnTapOpenBox");

            AudioManager.Instance.PlaySound(Service<MasterSettingService>.Instance.GetMusicByType("OpenBox"));
            BoxAnimator.Play(TriggerName.SHOW);
            // Uses the same one-shot handler pattern, so ClosePopup runs only when the box's SHOW
            // state completes.
            BoxAnimator.OnAnimationComplete += (state) =>
            {
                if (state == TriggerName.SHOW.ToString())
                {
                    ClosePopup();
                }

                BoxAnimator.OnAnimationComplete = null;
            };

            // Closing the gate stops a second tap from restarting the box animation.
            _isTap = false;
        }
    }

	public void OnPlaySE(float index)
	{
		// The float is truncated, so 2.7 becomes 2 and plays "DropBox". Values other than 1 and 2
		// play nothing.
		switch ((int)index) {
			case 1:
                AudioManager.Instance.PlaySound(Service<MasterSettingService>.Instance.GetMusicByType("FallingSound"));
				break;

			case 2:
                AudioManager.Instance.PlaySound(Service<MasterSettingService>.Instance.GetMusicByType("DropBox"));
				break;
		}
	}

	public override void VisibleChanged (bool arg1)
    {
        base.VisibleChanged(arg1);

		// Hiding returns the box to IDLE, hides the popup, and unloads and destroys the hero view.
		if (!arg1) {
			if (BoxAnimator != null) {
				BoxAnimator.Play (TriggerName.IDLE);
			}
			if (PopupAnimator != null) {
				PopupAnimator.gameObject.SetActive (false);
			}

            if (_heroViewBase != null)
            {
                HeroAnimationView heroAnimView = (HeroAnimationView)_heroViewBase; //save for lambda expressin
                heroAnimView.ExecuteOnUnloadAnimation();
                ViewBase.DestroyViewBase(ref _heroViewBase);
            }


            if (BattleManager.Instance.battleViewModel != null)
            {
                BattleManager.Instance.battleViewModel.TestStuckResult = "visieble result false";
            }
		} else {
            if (BattleManager.Instance.battleViewModel != null)
            {
                BattleManager.Instance.battleViewModel.TestStuckResult = "visieble result false";
            }
            // Showing re-runs the result sequence with the current result data.
            ExecuteShowBattleResult(BattleEndStatus.BattleResultData);
		}
	}

    public void OpenReward()
    {
        // Opens the reward popup with back disabled and hands it the result data. Before it
        // closes, it continues the battle flow; after it is shown, it sets the reward tutorial
        // trigger.
        this.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(BattleRewardViewModel),
            AllowBack = false,
            OnCreatedViewModel = (model) =>
            {
                var battleRewardViewModel = model as BattleRewardViewModel;
                battleRewardViewModel.BattleResultData = BattleEndStatus.ResultData;
            },
            BeforeClose = (command) =>
            {
                // A null argument skips the continue step.
                var battleEndStatus = (BattleEndStatusViewModel)command;
                if (battleEndStatus != null)
                {
                    battleEndStatus.Execute(new GoContinueCommand());
                }
            },
            AfterShow = (vm) =>
            {
                TutorialTriggers.Set(TutorialTrigger.ShowBattleReward);
            }
        });
    }

    /// <summary>
    /// The base version loads the leader only for a lose; a win loads nothing here. The raid win
    /// view overrides this to always load.
    /// </summary>
    public virtual void ShowAnimLeader()
    {
        if (this.BattleEndStatus is BattleWinViewModel)
        {
        }
        else if (this.BattleEndStatus is BattleLoseViewModel)
        {
            BattleEndStatus.Execute(new LoadHeroLeaderCommand());
        }
    }

    protected virtual string GetAnimForHeroLeader()
    {
        return "death";
    }

    /// <summary>
    /// Sets the event sound.
    /// It work with the state been ShowBattleResult
    /// </summary>
    public virtual void SetEventSound()
    {
    }

    /// <summary>
    /// Sets the sound system play.
    /// It work with the state been ShowBattleResult
    /// </summary>
    public virtual void PlaySound()
    {
        if (this.BattleEndStatus is BattleWinViewModel)
        {
            AudioManager.Instance.PlaySound(Service<MasterSettingService>.Instance.GetMusicByType("WinBattle"), 1f);
        }
        else if (this.BattleEndStatus is BattleLoseViewModel)
        {
            AudioManager.Instance.PlaySound(Service<MasterSettingService>.Instance.GetMusicByType("LoseBattle"), 1f);
        }
    }

    /// <summary>
    /// Determines whether this instance has add friend.
    /// </summary>
    /// <returns><c>true</c> if this instance has add friend; otherwise, <c>false</c>.</returns>
    public bool HasAddFriend()
    {
        // True only when the battle input has a leader helper whose SummonFriendType is not
        // Friend. A missing input or helper gives false.
        if (BattleEndStatus.BattleResultData.BattleInputData != null && BattleEndStatus.BattleResultData.BattleInputData.LeaderHelper != null && BattleEndStatus.BattleResultData.BattleInputData.LeaderHelper.SummonFriendType != SummonFriendType.Friend)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Adds the friend when call winning the boss or free.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void AddFriend(Action callback = null)
    {
        // Opens the friend request popup for the helper leader and passes the callback through. It
        // does not check HasAddFriend itself.
        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(FriendRequestViewModel),
            AllowBack = false,
            OnCreatedViewModel = (model) =>
            {
                var fRModel = (FriendRequestViewModel)model;
                fRModel.Leader = this.BattleEndStatus.BattleResultData.BattleInputData.LeaderHelper;
                fRModel.Callback = callback;
            }
        });
    }

	public void QuitBattle ()
	{
        // Quitting needs a live battle view model; without one, it only logs and returns.
        if (BattleManager.Instance.battleViewModel == null)
        {
            UnityEngine.Debug.Log("WTF!!!!!!!!!!! ....");
            return;
        }
        BattleManager.Instance.battleViewModel.Execute(new QuitCommand ());
	}
}
