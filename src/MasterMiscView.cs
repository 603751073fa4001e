/*
 * Shows the icon of the bound MasterMisc value.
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

public class MasterMiscView : MasterMiscViewBase {

		public Image ImgIcon;

		public override void MasterMiscChanged(MasterMisc arg1)
		{
			// The image is set inside the loader's callback, once that callback delivers the
			// sprite.
			AssetLoaderManager.Instance.LoadSprite(arg1.IconId, sprite => ImgIcon.sprite = sprite);
		}
		
}
