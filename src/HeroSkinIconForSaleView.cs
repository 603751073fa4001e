/*
 * Displays a hero skin icon that is offered for sale. On top of the ordinary skin icon view, it
 * adds a marker object for skins that are already bought. The marker's visibility is refreshed
 * each time a SkinIcon property change reaches this view, reading isBought from the view model at
 * that moment.
 */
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

public class HeroSkinIconForSaleView : HeroSkinIconForSaleViewBase
{
    public GameObject BoughtGameObject;

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    // Use this for binding properties and events to the view model
    public override void Bind()
    {
        base.Bind();

    }

    #region Commands
    #region ExecuteInitHeroSkinIcon
    // method used to execute command on the node
    public override void ExecuteInitHeroSkinIcon()
    {
        base.ExecuteInitHeroSkinIcon();
    }
    #endregion
    #endregion
    #region Property Changed Events

    #region SkinIconStatusChanged
    // SkinIconStatus's Changed Event
    public override void SkinIconStatusChanged(HeroIconStatusType arg1)
    {
        base.SkinIconStatusChanged(arg1);
    }
    #endregion
    #region SkinIconChanged
    // SkinIcon's Changed Event
    public override void SkinIconChanged(int arg1)
    {
        base.SkinIconChanged(arg1);
        // isBought is read at this point, so the marker matches the item the icon now shows.
        SetActive(BoughtGameObject, HeroSkinIconForSale.isBought);
    }
    #endregion

    #endregion

}
