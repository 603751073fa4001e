/*
 * Help popup that, each time it becomes visible, sets the currency viewer to the continue fee's
 * currency type and shows the fee amount in a localized label.
 */
using uFrame.MVVM.Views;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HelpUserStrengthenView : HelpUserStrengthenViewBase {

    public CurrencyViewer MoneyViewer;
    public TMPro.TextMeshProUGUI LbContinueFee;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // Hiding leaves both values as they were.
        if (arg1){
            MoneyViewer.SetType(HelpUserStrengthen.ContinueFeeType);
            LbContinueFee.text = string.Format(Localize.Get("HelpUserStrengthen_ContinueFee"), HelpUserStrengthen.ContinueFee);
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model){
        base.InitializeViewModel(model);

    }

    public override void Bind(){
        base.Bind();
    }
}
