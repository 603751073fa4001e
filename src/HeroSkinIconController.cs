/*
 * Fills a skin icon view model's picture number and name from its assigned skin record when the
 * init command fires, while initialization and clicks pass straight through to the base wiring.
 */
using UnityEngine;
using uFrame.Kernel;

public partial class HeroSkinIconController
{
    #region EVENTS

    #endregion

    #region EXTERNAL METHOD
    public override void InitializeHeroSkinIcon(HeroSkinIconViewModel viewModel)
    {
        base.InitializeHeroSkinIcon(viewModel);
    }


    public override void OnClickOnItem(HeroSkinIconViewModel viewModel, OnClickOnItemCommand arg)
    {
        base.OnClickOnItem(viewModel, arg);
        
    }

    #endregion

    #region INTERNAL METHOD
    public override void InitHeroSkinIcon(HeroSkinIconViewModel viewModel)
    {
        base.InitHeroSkinIcon(viewModel);

        MasterHeroSkin currentSkin = viewModel.MasterHeroSkin;
        // With no skin assigned, SkinIcon and SkinName keep their earlier values.
        if (currentSkin != null)
        {
            viewModel.SkinIcon = (int)(currentSkin.SkinIcon);
            viewModel.SkinName = currentSkin.Description;
        }
    }
    #endregion
}
