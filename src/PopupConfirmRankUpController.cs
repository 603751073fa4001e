/*
 * Shows the rank-up confirm popup with the before and after hero animations. It copies the
 * material rows and the price, sets the old animation unflipped and the new one flipped with max
 * attributes shown, and subscribes to each animation's load-complete event before loading starts.
 * When an animation finishes loading, OnLoadHeroCompleted sets its skin, tints the new hero black
 * and moves it to the popup sorting layer. Yes and No both close the popup after their base
 * handlers.
 */
using uFrame.Kernel;
using UniRx;
using UnityEngine;

/// <summary>
/// Popup confirm rank up.
/// </summary>
public class PopupConfirmRankUpController : PopupConfirmRankUpControllerBase
{
    public override void InitializePopupConfirmRankUp(PopupConfirmRankUpViewModel viewModel)
    {
        base.InitializePopupConfirmRankUp(viewModel);
    }

    /// <summary>
    /// Init base in popup
    /// </summary>
    public override void InitPopupModel(PopupStrengthenCommonViewModel viewModel)
    {
        base.InitPopupModel(viewModel);

        var mainViewModel = viewModel as PopupConfirmRankUpViewModel;
        mainViewModel.HolyWaterList.Clear();
        foreach (MaterialViewModel vm in mainViewModel.HolyWaterListParam)
        {
            // The rows are the same material view models passed in, not copies.
            mainViewModel.HolyWaterList.Add(vm);
            vm.NumHave = vm.NumHave;
        }

        mainViewModel.OldHeroAnimParam.IsFlip = false;
        mainViewModel.NewHeroAnimParam.IsFlip = true;
        mainViewModel.OldHeroAnimParam.IsShowMaxAttribute = false;
        mainViewModel.NewHeroAnimParam.IsShowMaxAttribute = true;

        mainViewModel.OldHeroAnim = mainViewModel.OldHeroAnimParam;
        mainViewModel.NewHeroAnim = mainViewModel.NewHeroAnimParam;

        mainViewModel.Price = mainViewModel.PriceParam;

        // The load-complete handlers are subscribed before ExecuteOnLoadAnimation is called, so
        // the completion of either load reaches OnLoadHeroCompleted.
        mainViewModel.OldHeroAnim.OnLoadComplete.Subscribe(command =>
        {
            this.OnLoadHeroCompleted(mainViewModel, command.Sender as HeroAnimationViewModel);
        });

        mainViewModel.NewHeroAnim.OnLoadComplete.Subscribe(command =>
        {
            // Only the new hero's animation passes true, so it alone gets the rarity skin and the
            // black tint.
            this.OnLoadHeroCompleted(mainViewModel, command.Sender as HeroAnimationViewModel, true);
        });

        mainViewModel.OldHeroAnim.ExecuteOnLoadAnimation(mainViewModel.OldHeroAnim.Hero);
        mainViewModel.NewHeroAnim.ExecuteOnLoadAnimation(mainViewModel.NewHeroAnim.Hero);
    }

    public void OnLoadHeroCompleted(PopupConfirmRankUpViewModel viewModel, HeroAnimationViewModel heroViewModel, bool isFillBlack = false)
    {
        if (isFillBlack)
        {
            // The rarity skin is applied only when the hero has one, but the black tint is applied
            // either way.
            if (heroViewModel.Hero.HeroSkinByRarity != null)
            {
                heroViewModel.ExecuteOnChangeSkin(heroViewModel.Hero.HeroSkinByRarity.SkinName);
            }
            heroViewModel.ExecuteOnTintColor(Color.black);
        }
        else
        {
            // The old hero keeps its current skin and is not tinted.
            heroViewModel.ExecuteOnChangeSkin(heroViewModel.Hero.CurrentSkinName);
        }

        // Both skeletons are moved to the popup sorting layer at the skeleton order constant,
        // whichever branch ran above.
        heroViewModel.ExecuteOnChangeLayerRender(new SkeletonLayerOrder
        {
            LayerName = GameDefine.SORTING_LAYER_POPUP,
            OrderInLayer = GameDefine.ORDER_OF_SKELETON
        });
    }

    public override void OnConfirmYes(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmYes(viewModel);

        uFrameKernel.Instance.Publish(new ClosePopupCommand
        {
            ContentType = typeof (PopupConfirmRankUpViewModel)
        });
    }

    public override void OnConfirmNo(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmNo(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand
        {
            ContentType = typeof(PopupConfirmRankUpViewModel)
        });
    }
}
