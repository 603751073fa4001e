	/*
	 * Shows the list of tower floors through a ListViewPool and scrolls to a floor when
	 * MoveToFloor runs. Becoming visible activates the GameObject and reloads the list. Added
	 * floors are handed to the pool, and removed floors are taken out of it and disposed.
	 */
	using DG.Tweening;
	using UnityEngine;
	using uFrame.MVVM.Views;
	using uFrame.MVVM.ViewModels;
	using uFrame.MVVM.Services;
	using uFrame.MVVM.Bindings;
	using uFrame.MVVM;
	using UniRx;
	public class CastleTowerListView : CastleTowerListViewBase {
		
		public ListViewPool Pool;
		
		public UnityEngine.UI.ScrollRect ScrollView;
		
		public override void VisibleChanged(bool arg1) {
			base.VisibleChanged(arg1);
			SetActive(gameObject, arg1);
			if (arg1) {
				ExecuteReloadTowerList();
			}
		}
		
		public override void FloorsOnAdd(TowerFloorViewModel arg1) {
			this.Pool.AddModel(arg1, InstantiateView);
		}
		
		public override void FloorsOnRemove(TowerFloorViewModel arg1) {
			this.Pool.RemoveModel(arg1);
			arg1.Dispose();
		}
		
		public override void MoveToFloorExecuted(MoveToFloorCommand command) {
			base.MoveToFloorExecuted(command);
			var masterTower = Service<TowerService>.Instance.GetMasterCastleTower();
			if ((masterTower != null) && (masterTower.Stages != null)) {
				var floorCount = masterTower.Stages.Count;
				// Maps the floor argument to a scroll position by dividing it by the stage count.
				// For example, floor 5 of 20 gives 0.25.
				var normalizedPos = (float)command.Argument / (float)floorCount;
				ScrollView.verticalNormalizedPosition = normalizedPos;
			}
		}
		
		public void OnClosePopup() {
			Publish(new ClosePopupCommand() {ContentType = typeof(CastleTowerListViewModel) });
		}
	}
