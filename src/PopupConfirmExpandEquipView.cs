/*
 * Shows the confirmation popup for expanding equipment. Showing it runs the reload command, and
 * the price goes into LbPrice. A single rainbow material view is created under RainbowParent on
 * the first non-null model and only rebound after that. Removed type entries are destroyed, and
 * ClosePopup publishes the close command for this popup's view model.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PopupConfirmExpandEquipView : PopupConfirmExpandEquipViewBase
{
    public Text LbPrice;
    public Transform RainbowParent;
    private MaterialView _rainbowView;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        if (arg1)
        {
            ExecuteReloadConfirmExpandEquip();
        }
    }

    public override void PriceChanged(Decimal arg1)
    {
        base.PriceChanged(arg1);
        SetText(LbPrice, arg1, "{0}");
    }

    public override void TypesRemoved(ViewBase view)
    {
        base.TypesRemoved(view);

        if (view != null)
        {
            Destroy(view.gameObject);
        }
    }

    public override void RainbowPriceChanged(MaterialViewModel arg1)
    {
        base.RainbowPriceChanged(arg1);
        if (arg1 != null && RainbowParent!= null)
        {
            if (_rainbowView == null)
            {
                // Created by the name MaterialInExpand, cast to MaterialView and placed at the
                // parent's origin with unit scale; later changes only swap its view model.
                _rainbowView = InstantiateView("MaterialInExpand", arg1, null) as MaterialView;
                _rainbowView.transform.SetParent(RainbowParent);
                _rainbowView.transform.localPosition = Vector3.zero;
                _rainbowView.transform.localScale = Vector3.one;
            }
            else
            {
                _rainbowView.ViewModelObject = arg1;
            }
        }
    }

    public void ClosePopup()
    {
        Publish(new ClosePopupCommand() { ContentType = typeof(PopupConfirmExpandEquipViewModel) });
    }
}
