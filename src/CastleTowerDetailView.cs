	/*
	 * Fills the castle tower detail popup from the selected stage: its name, play count, an
	 * optional badge reward and a stamina cost. It also spawns icon views for the Enemies and
	 * Rewards lists and destroys them when they are removed. Showing the popup sets a tutorial
	 * trigger after half a second, and hiding it clears both lists.
	 */
	using DG.Tweening;
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using uFrame.MVVM.Views;
	using uFrame.MVVM.ViewModels;
	using uFrame.MVVM.Services;
	using uFrame.MVVM.Bindings;
	using uFrame.MVVM;
	using UniRx;
	public class CastleTowerDetailView : CastleTowerDetailViewBase {
		
		public UnityEngine.UI.Text LbName;
		
		public UnityEngine.UI.Text LbPlayTimes;
		
		[UnityEngine.HeaderAttribute("Badge Reward")]
		public UnityEngine.GameObject ObjBadgeReward;
		
		public UnityEngine.UI.Image ImgBadgeReward;
		
		public UnityEngine.UI.Text LbBadgeReward;
		
		public UnityEngine.CanvasGroup ObjStamina;
		
		public TMPro.TextMeshProUGUI TmpStamina;
		
		public override void VisibleChanged(bool arg1) {
			base.VisibleChanged(arg1);
			if (arg1) {
				Runner.Delay(0.5f, () => {
					TutorialTriggers.Set(TutorialTrigger.ShowCastleTowerDetail);
				});
			} else {
				Utilities.ClearListViewModel(this.CastleTowerDetail.Enemies);
				Utilities.ClearListViewModel(this.CastleTowerDetail.Rewards);
			}
		}
		
		public override void StageChanged(UserTowerStage arg1) {
			if (arg1 != null) {
				// Reloads the detail view model before the labels are set. A null stage skips all
				// of this and only hides the badge and stamina parts.
				ExecuteReloadTowerDetail();
				SetText(LbName, arg1.Master.Name, "{0}");
				SetText(LbPlayTimes, string.Format(Localize.Get("CastleTower_PlayTimes"), arg1.PlayedTimes), "{0}");
				
				var masterStage = arg1.Master;
				// All four drop reward lists are pooled only to count them. The badge block shows
				// when BadgeReward is positive and more than one reward exists in total. For
				// example, lists of 1, 0, 1 and 0 rewards with BadgeReward 5 show it, while a
				// single reward hides it.
				var rewards = new List<MasterReward>();
				rewards.AddRange(masterStage.DropRewards);
				rewards.AddRange(masterStage.DropRewards2);
				rewards.AddRange(masterStage.DropRewards3);
				rewards.AddRange(masterStage.DropRewards4);
				var rewardCount = rewards.Count;
				SetActive(ObjBadgeReward, (arg1.Master.BadgeReward > 0) && (rewardCount > 1));
				if ((arg1.Master.BadgeReward > 0) && (rewardCount > 1)) {
					SetText(LbBadgeReward, arg1.Master.BadgeTitle, "{0}");
					// The sprite is looked up by BadgeReward and assigned inside the callback
					// rather than here.
					AssetLoaderManager.Instance.LoadSprite(arg1.Master.BadgeReward, spr => {
						SetImage(ImgBadgeReward, spr);
					}, false);
				}
				
				// The cost is shown negated, so a RequireStamina of 5 displays -5. With no cost,
				// the group is hidden through alpha 0 and its text is emptied, while it stays
				// active.
				if (arg1.Master.RequireStamina > 0) {
					ObjStamina.alpha = 1f;
					Utilities.SetText(TmpStamina, -arg1.Master.RequireStamina, "{0}");
				} else {
					ObjStamina.alpha = 0f;
					Utilities.SetText(TmpStamina, string.Empty, "{0}");
				}
			} else {
				SetActive(ObjBadgeReward, false);
				ObjStamina.alpha = 0f;
				Utilities.SetText(TmpStamina, string.Empty, "{0}");
			}
		}
		
		public override uFrame.MVVM.Views.ViewBase EnemiesCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			return InstantiateView("EnemyIconInTower", viewModel);
		}
		
		/// <summary>
		/// Checks both the view and its GameObject before destroying, so a removal with a missing
		/// view does nothing.
		/// </summary>
		public override void EnemiesRemoved(uFrame.MVVM.Views.ViewBase view) {
			if ((view != null) && (view.gameObject != null)) {
				UnityEngine.Object.Destroy(view.gameObject);
			}
		}
		
		public override uFrame.MVVM.Views.ViewBase RewardsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			return InstantiateView("MissionRewardInTower", viewModel);
		}
		
		public override void RewardsRemoved(uFrame.MVVM.Views.ViewBase view) {
			if ((view != null) && (view.gameObject != null)) {
				UnityEngine.Object.Destroy(view.gameObject);
			}
		}
		
		public void OnClosePopup() {
			Publish(new ClosePopupCommand() {ContentType = typeof(CastleTowerDetailViewModel) });
		}
	}
