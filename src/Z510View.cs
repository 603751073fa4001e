/*
 * Creates and destroys the views of the Z510 items collection and publishes a ClosePopupCommand
 * naming this view's model type and game object.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using UnityEngine.SceneManagement;
using WebSocketSharp;
public class Z510View : Z510ViewBase {
	public Z510View () : 
			base() {
	}
	public override ViewBase ItemsCreateView (ViewModel viewModel) {
		if (String.IsNullOrEmpty(this.Z510.ItemViewName)) {
			return this.InstantiateView(viewModel);
		}
		return this.InstantiateView(this.Z510.ItemViewName, viewModel);
	}
	public override void ItemsRemoved (ViewBase view) {
		// Base handling runs before the view's game object is destroyed.
		base.ItemsRemoved(view);
		if ((view != null) 
					&& (view.gameObject != null)) {
			UnityEngine.Object.Destroy(view.gameObject);
		}
	}
	public void OnClosePopup () {
		this.Publish(new ClosePopupCommand() {
			ContentType = typeof(Z510ViewModel),
			ContentViewName = base.gameObject.name.Replace("(Clone)", string.Empty)
		});
	}
}
