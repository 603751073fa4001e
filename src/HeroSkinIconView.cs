/*
 * Shows one hero skin icon bound to its view model. It loads the sprite for the icon id, sets the
 * name text, shows a selection highlight for the Selected status and hides the whole object when
 * it is not visible. A click forwards OnClickOnItemCommand to the view model and then raises a
 * tutorial event.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using uFrame.Kernel;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HeroSkinIconView : HeroSkinIconViewBase , IPointerClickHandler
{
    public Image SkinIcon;
    public TMPro.TextMeshProUGUI TxtSkinName;
    public GameObject SelectIcon;
    /// <summary>
    /// Last icon id requested; 0 is the starting value and is never treated as already loaded.
    /// </summary>
    long _lastIcon;

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        
        
    }

    // Use this for binding properties and events to the view model
    public override void Bind()
    {
        base.Bind();

    }

    #region Property Changed Events

    #region SkinIconChanged
    // SkinIcon's Changed Event
    public override void SkinIconChanged(int arg1)
    {
        // The same non-zero id twice, e.g. 12 then 12, skips the reload, while id 0 reloads every
        // time.
        if(_lastIcon == arg1 && _lastIcon != 0)
        {
            return;
        }

        _lastIcon = arg1;
        // The image is set only when the loader hands back the sprite through this callback.
        AssetLoaderManager.Instance.LoadSprite(arg1, (spr) =>
        {
            SetImage(SkinIcon, spr);
        });
    }
    #endregion
    #region SkinIconStatusChanged
    // SkinIconStatus's Changed Event
    public override void SkinIconStatusChanged(HeroIconStatusType arg1)
    {
        SetActive(SelectIcon, arg1 == HeroIconStatusType.Selected);
    }
    #endregion
    #region VisibleChanged
    // Visible's Changed Event
    public override void VisibleChanged(System.Boolean arg1)
    {
        base.VisibleChanged(arg1);
        SetActive(gameObject, arg1);
	}
	#endregion

	public void OnPointerClick(PointerEventData eventData)
	{
        HeroSkinIcon.Execute(new OnClickOnItemCommand());
        EventNotifier<TutorialEvent>.Instance.Notify("OnClickSkinIcon");
    }

	#region SkinNameChanged
	// SkinName's Changed Event
	public override void SkinNameChanged(string arg1)
    {
        base.SkinNameChanged(arg1);
        Utilities.SetText(TxtSkinName, arg1);
    }
    #endregion

    #endregion

}
