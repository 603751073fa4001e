/*
 * Shows a rank-up confirmation popup: material entries come from the "MaterialInRankSquare" prefab
 * and are destroyed on removal, gold goes to a label, and each answer runs its optional callback
 * before closing the popup.
 */
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.Kernel;

using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine.EventSystems;

using UnityEngine.UI;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;

public class ConfirmMaterialRankupView : ConfirmMaterialRankupViewBase {

		public Text LbGold;
		
		public override ViewBase MaterialsCreateView(ViewModel viewModel) {
			return base.InstantiateView("MaterialInRankSquare", viewModel);
		}
		
		public override void MaterialsRemoved(ViewBase view) {
			if (view != null && view.gameObject != null) {
				GameObject.Destroy(view.gameObject);
			}
		}
		
		public override void GoldChanged(int arg1) {
			SetText(LbGold, arg1);
		}
		
		public void OnYes()
		{
			// The callback is invoked before the close command is published, and only if one is
			// set.
			if (ConfirmMaterialRankup.CallbackYes != null) ConfirmMaterialRankup.CallbackYes();
			Publish(new ClosePopupCommand(){ContentType = typeof(ConfirmMaterialRankupViewModel)});
		}
		
		public void OnNo()
		{
			if (ConfirmMaterialRankup.CallbackNo != null) ConfirmMaterialRankup.CallbackNo();
			Publish(new ClosePopupCommand() { ContentType = typeof(ConfirmMaterialRankupViewModel) });
		}
}
