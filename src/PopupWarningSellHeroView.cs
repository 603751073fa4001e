/*
 * Writes the popup's price and topaz values into two Text labels whenever they change. Each
 * decimal is turned into text with ToString, which follows the current culture, and placed through
 * SetText with a bare {0} format.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class PopupWarningSellHeroView : PopupWarningSellHeroViewBase
{
    [Header("UI for popup sell")]

    public Text txtPrice;
    public Text txtTopaz;
    
    public override void PriceChanged(decimal arg1)
    {
        SetText(txtPrice, arg1.ToString(), "{0}");
    }

    public override void TopazChanged(decimal arg1)
    {
        base.TopazChanged(arg1);

        SetText(txtTopaz,arg1.ToString(), "{0}");
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        
    }
    public override void Bind()
    {
        base.Bind();
    }
}
