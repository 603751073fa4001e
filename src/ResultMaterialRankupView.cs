/*
 * Popup that shows a rank up result. The material card is fed by the popup's view model, and a
 * label shows the count. Closing runs the optional callback, then publishes a close command for
 * this popup.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UnityEngine.UI;
using DG.Tweening;


public class ResultMaterialRankupView : ResultMaterialRankupViewBase
{
	public MaterialView ObjMaterial;
	public Text LbNumber;

    public override void MaterialChanged(MaterialViewModel arg1)
    {
        // The card is rebound by swapping its view model, so it redraws through its own change
        // handlers.
        ObjMaterial.ViewModelObject = arg1;
    }

    public override void NumberChanged(int arg1)
    {
        // Example: a count of 5 shows "x 5個".
        LbNumber.text = string.Format("x {0}個", arg1);
    }

    public void OnClose()
    {
        // The callback is optional and runs before the close command is published.
        if (ResultMaterialRankup.Callback != null)
        {
            ResultMaterialRankup.Callback();
        }

        Publish(new ClosePopupCommand
        {
            ContentType = typeof(ResultMaterialRankupViewModel)
        });
    }
}
