/*
 * Extends the PopupConfirmItems popup view: it creates and destroys views for the items collection
 * and relabels the two reply buttons from text values, passing false to SetActive for a button
 * whose text is null or empty.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using UnityEngine.SceneManagement;
using WebSocketSharp;
public class PopupConfirmItemsView : PopupConfirmItemsViewBase {
	/// <summary>
	/// View Model Reference:TextNo
	/// </summary>
	public TextMeshProUGUI TextNo;
	/// <summary>
	/// View Model Reference:TextYes
	/// </summary>
	public TextMeshProUGUI TextYes;
	public PopupConfirmItemsView () : 
			base() {
	}
	public override ViewBase ItemsCreateView (ViewModel viewModel) {
		// A null or empty ItemViewName uses the overload without a name; otherwise the view with
		// that name is instantiated.
		if (String.IsNullOrEmpty(this.PopupConfirmItems.ItemViewName)) {
			return this.InstantiateView(viewModel);
		}
		return this.InstantiateView(this.PopupConfirmItems.ItemViewName, viewModel);
	}
	public override void ItemsRemoved (ViewBase view) {
		// The gameObject check uses Unity's overloaded equality, so a game object that is already
		// destroyed is skipped as well as a null view.
		if ((view != null) 
					&& (view.gameObject != null)) {
			UnityEngine.Object.Destroy(view.gameObject);
		}
	}
	public override void TextYesChanged (string arg1) {
		if ((this.TextYes != null)) {
			// Searches the text object itself and then its parents for the nearest Button;
			// TextNoChanged below does the same for the other label.
			var buttonRef = this.TextYes.GetComponentInParent<Button>();
			if ((string.IsNullOrEmpty(arg1))) {
				SetActive(buttonRef, false);
			}
			else {
				SetActive(buttonRef, true);
				this.TextYes.text = arg1;
			}
		}
	}
	public override void TextNoChanged (string arg1) {
		if ((this.TextNo != null)) {
			var buttonRef = this.TextNo.GetComponentInParent<Button>();
			if ((string.IsNullOrEmpty(arg1))) {
				SetActive(buttonRef, false);
			}
			else {
				SetActive(buttonRef, true);
				this.TextNo.text = arg1;
			}
		}
	}
}
