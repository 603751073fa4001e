/*
 * Adds no behavior to the for-sale icon controller, and initialization defers to the inherited
 * setup.
 */
using UnityEngine;

public partial class HeroSkinIconForSaleController
{
    #region EVENTS

    #endregion

    #region EXTERNAL METHOD
    public override void InitializeHeroSkinIconForSale(HeroSkinIconForSaleViewModel viewModel)
    {
        base.InitializeHeroSkinIconForSale(viewModel);
    }

    #endregion

    #region INTERNAL METHOD

    #endregion
}
