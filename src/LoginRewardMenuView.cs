/*
 * Drives the login reward calendar popup. On show it reloads the menu data and writes the
 * last-reward text from the item count. When the current day changes, it loads the day's
 * character, background and reward images, plays its voice, and chooses an animator trigger. That
 * choice depends on whether the day is new and whether it is the last one. After a reload, empty
 * cells pad the day grid to 30 slots. On hide it releases tracked sprites and clears the view
 * model's package and day selections.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;

public class LoginRewardMenuView : LoginRewardMenuViewBase
{
	public Animator Anim;

	public TextMeshProUGUI TmpLastDayFinish;
	public TextMeshProUGUI TmpLastDay;
	public TextMeshProUGUI TmpCurrentDay;
	public Text LbMessage;
	public Image ImgBackground;
	public Image ImgReward;
	public Image ImgCharacter;

	public GameObject PrefabEmptyCell;

	List<GameObject> listEmptyCell = new List<GameObject>();

	private long _lastBackgroundId = 0;
	private long _lastBackgroundRefId = 0;
	private long _lastRewardId = 0;
	private long _lastRewardRefId = 0;
	private long _lastCharacterId = 0;
	private long _lastCharacterRefId = 0;

	public override void VisibleChanged(bool arg1)
	{
		base.VisibleChanged(arg1);

		SetActiveByCanvas(gameObject, arg1);

		if (arg1)
		{
			LoginRewardMenu.ExecuteReloadLoginRewardMenu();

			if (LoginRewardMenu.RewardPackage != null)
			{
				var items = LoginRewardMenu.RewardPackage.RewardItems;

				// The last item in the package is the one the last-reward text refers to.
				var rewardItem = items[items.Count - 1];
				if (rewardItem != null)
				{

					if (LoginRewardMenu.RewardPackage.ForNewBie)
					{
						var messageBuilder =
							string.Format(
								Localize.Get("LoginRewardMenu_LastReward")
								, items.Count);

						TmpLastDay.text = messageBuilder;
					}
					else
					{
						var messageBuilder =
							string.Format(
								Localize.Get("LoginRewardMenu_LastReward")
							   , items.Count);

						TmpLastDay.text = messageBuilder;
					}
				}
			}

		}
		else
		{
			// Resets the animator to its default state so the next opening starts from the
			// beginning.
			Anim.SetTrigger("Default");
			ClearImg(ref _lastBackgroundId, _lastBackgroundRefId);
			ClearImg(ref _lastCharacterId, _lastCharacterRefId);

			// Clearing these makes the next show start without a stale package or day.
			LoginRewardMenu.RewardPackage = null;
			LoginRewardMenu.CurrentDay = null;
			LoginRewardMenu.SelectedDay = null;
		}
	}

	public override void ReloadLoginRewardDoneExecuted(ReloadLoginRewardDoneCommand command)
	{
		base.ReloadLoginRewardDoneExecuted(command);

		// Pads the grid to 30 cells, e.g. 24 visible days give 6 empty cells.
		var numEmptyCell = 30 - LoginRewardMenu.Days.Count(x => x.Visible);

		ShowEmptyCell(numEmptyCell);
	}

	public override void CurrentDayChanged(LoginDayViewModel arg1)
	{
		if (arg1 != null && LoginRewardMenu.RewardPackage != null)
		{
			// Day is zero-based, so with 7 days, day 6 is the last.
			bool isLastDay = LoginRewardMenu.Days.Count <= arg1.Day + 1;
			MasterLoginReward reward = LoginRewardMenu.RewardPackage;
			TmpCurrentDay.text = string.Format(Localize.Get("LoginRewardMenu_Day"), arg1.Day + 1);
			SetText(LbMessage, arg1.RewardItem.Message);

			var count = reward.Rewards.Count;
			if (count > 0)
			{
				// Rewards are indexed by the zero-based day.
				LoginRewardItem item = reward.Rewards[arg1.Day];
				// The voice is delayed by two frames after the day is set.
				Runner.DelayFrame(2, () =>
				{
					AudioManager.Instance.PlaySystemVoice(item.Voice);
				});
				LoadImg(ImgCharacter, item.Image, ref _lastCharacterId, ref _lastCharacterRefId, true);
			}

			SetActive(TmpLastDay, !isLastDay);
			SetActive(TmpLastDayFinish, isLastDay);

			LoadImg(ImgBackground, reward.Background, ref _lastBackgroundId, ref _lastBackgroundRefId);
			LoadImg(ImgReward, arg1.Reward.Icon, ref _lastRewardId, ref _lastRewardRefId);

			// A newly reached day plays the show animation. An already seen day goes straight to
			// the finished state, or to the complete state on the last day.
			if (LoginRewardMenu.IsNewDay)
			{
				Anim.SetTrigger("Show");
				arg1.ExecuteShowDayAnimation();
			}
			else
			{
				if (isLastDay)
				{
					Anim.SetTrigger("Complete");
				}
				else
				{
					Anim.SetTrigger("ShowFinish");
				}

				arg1.ExecuteHideDayAnimation();
			}

		}
		else
		{
			SetText(LbMessage, string.Empty);
			TmpCurrentDay.text = string.Empty;
		}
	}

	#region helper
	void LoadImg(Image img, long id, ref long lastId, ref long lastRefId, bool isNativeSize = false)
	{
		if (img == null)
		{
			return;
		}

		// Skips reloading when the same id is already shown; otherwise it releases the previous
		// sprite reference first.
		if (lastId != id)
		{
			ClearImg(ref lastId, lastRefId);

			lastId = id;
			lastRefId = AssetManager.Instance.LoadSpriteWithReference(lastId, (spr) =>
			{
				if (img == null)
				{
					return;
				}

				if (spr != null)
				{
					SetImage(img, spr);

					if (isNativeSize)
					{
						img.SetNativeSize();
					}
					img.color = Color.white;
				}
				else
				{
					// A failed load hides the image instead of leaving an old sprite visible.
					img.color = Color.clear;
				}
			});
		}
	}

	/// <summary>
	/// An id of 0 means nothing is loaded; resetting it to 0 lets the same id load again later.
	/// </summary>
	void ClearImg(ref long id, long refId)
	{
		if (id != 0)
		{
			AssetManager.Instance.UnloadSprite(id, refId);
			id = 0;
		}
	}


	void ShowEmptyCell(int count)
	{
		// Reuses pooled cells first and instantiates the prefab only for cells beyond the pool's
		// size.
		for (int i = 0; i < count; i++)
		{
			GameObject emptyCell = null;
			if (listEmptyCell.Count > i)
			{
				emptyCell = listEmptyCell[i];
				emptyCell.SetActive(true);
			}
			else
			{
				emptyCell = Instantiate(PrefabEmptyCell);
				listEmptyCell.Add(emptyCell);
			}

			emptyCell.transform.SetParent(_DaysParent);
			emptyCell.transform.localPosition = Vector3.zero;
			emptyCell.transform.localScale = Vector3.one;
			emptyCell.transform.SetSiblingIndex(int.MaxValue - i);
		}

		// Hides pooled cells left over from an earlier, larger count; a negative count hides them
		// all.
		for (int i = Mathf.Max(count, 0); i < listEmptyCell.Count; i++)
		{
			SetActive(listEmptyCell[i], false);
		}
	}

	#endregion

	#region callback
	public void OnAnimationShowDone()
	{
		if (LoginRewardMenu == null || LoginRewardMenu.CurrentDay == null)
		{
			return;
		}

		// Switches to the complete animation once the show animation ends on the last day.
		if (Anim != null && LoginRewardMenu.Days.Count <= LoginRewardMenu.CurrentDay.Day + 1)
		{
			Anim.SetTrigger("Complete");
		}
	}

	public void OnClose()
	{
		uFrame.Kernel.uFrameKernel.Instance.Publish(new ClosePopupCommand()
		{
			ContentType = typeof(LoginRewardMenuViewModel)
		});
	}

	/// <summary>
	/// Lets the complete animation be triggered from the component's context menu in the Unity
	/// editor.
	/// </summary>
	[ContextMenu("Complete")]
	public void ShowCompleted()
	{
		Anim.SetTrigger("Complete");
	}
	#endregion
}
