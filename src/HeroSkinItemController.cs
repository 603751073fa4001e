/*
 * Controller for a single skin item; its init handler runs the base handler, then writes skin
 * name, icon and status back.
 */
using UnityEngine;
using UniRx;

public class HeroSkinItemController : HeroSkinItemControllerBase
{
    public override void OnInitHeroSkinItem(HeroSkinItemViewModel viewModel)
    {
        base.OnInitHeroSkinItem(viewModel);

        viewModel.SkinName = viewModel.SkinName;

        viewModel.Icon = viewModel.Icon;

        viewModel.Status = viewModel.Status;
    }
}
