/*
 * Shows the rainbow material price as a child MaterialView under RainbowParent, creating it from
 * the MaterialInExpand view on the first non-null value and rebinding it on later ones.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using UnityEngine.UI;
public class PopupHeroExpandEquipView : PopupHeroExpandEquipViewBase
{
    public Transform RainbowParent;
    private MaterialView _rainbowView;


    public override void RainbowPriceChanged(MaterialViewModel arg1)
    {
        base.RainbowPriceChanged(arg1);

        // A null model or a missing parent leaves any existing view untouched.
        if (arg1 != null && RainbowParent != null)
        {
            if (_rainbowView==null)
            {
              _rainbowView = InstantiateView("MaterialInExpand", arg1) as MaterialView;
              _rainbowView.transform.SetParent(RainbowParent);
              _rainbowView.transform.localPosition = Vector3.zero;
              _rainbowView.transform.localScale = Vector3.one; 
            }
            else
            {
              // Rebinding reuses the view, so its position and scale stay as first set.
              _rainbowView.ViewModelObject = arg1;
            }
        }
        
    }
}
