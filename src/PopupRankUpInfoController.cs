/*
 * Builds a rank-up preview popup that shows a hero at three consecutive rarities and lists, for
 * the first two, the materials each rank-up needs next to how many the user owns. InitPopupCommon
 * decides which slot the current hero occupies and fills LeftHeroView, CenterHeroView and
 * RightHeroView. The two material requests then read the left and center heroes, so they depend on
 * that init having run with a hero set. OnShowMaterial resolves a strengthen pattern, scales its
 * counts for special heroes and compares them with the user's stock.
 */
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class PopupRankUpInfoController : PopupRankUpInfoControllerBase
{
    public PopupRankUpInfoController()
    {
    }

    public override void InitializePopupRankUpInfo(PopupRankUpInfoViewModel viewModel)
    {

        base.InitializePopupRankUpInfo(viewModel);

    }
    public override void InitPopupCommon(PopupRankUpInfoViewModel viewModel, InitPopupCommonCommand arg)
    {
        base.InitPopupCommon(viewModel,arg);

        // Without a base hero and its Hero, the three slots are left as they were.
        if (viewModel.BaseHero != null && viewModel.BaseHero.Hero!=null)
        {
            var rarity = viewModel.BaseHero.Hero.Rarity.ToInt();
            HeroAnimationViewModel viewModelCenter;
            HeroAnimationViewModel viewModelLeft;
            HeroAnimationViewModel viewModelRight;
            // Picks the three-rarity window around the hero. With a minimum of 3 and a maximum of
            // 6, rarity 3 gives 3/4/5 with the hero on the left, and rarity 6 gives 4/5/6 with the
            // hero on the right. Rarity 4 gives 3/4/5 with the hero in the center.
            if (rarity ==  viewModel.BaseHero.Hero.MasterHero.MinRarity.ToInt())
            {
                viewModelLeft = viewModel.BaseHero.Clone(true);
                viewModelCenter = viewModelLeft.Clone(true);
                // The Rarity step is applied to the object returned by UserHeroClone, not to
                // viewModel.BaseHero.Hero itself.
                viewModelCenter.Hero = viewModelLeft.Hero.UserHeroClone;
                viewModelCenter.Hero.Rarity = viewModelCenter.Hero.Rarity.Next();
                viewModelRight = viewModelCenter.Clone(true);
                viewModelRight.Hero = viewModelCenter.Hero.UserHeroClone;
                viewModelRight.Hero.Rarity = viewModelRight.Hero.Rarity.Next();
            }
            else
            {
                // When MaxRarity is null, this top-rarity case is never taken and the hero goes
                // into the center slot.
                if (viewModel.BaseHero.Hero.Master.MaxRarity != null && viewModel.BaseHero.Hero.Master.MaxRarity.Rarity.ToInt() == rarity)
                {
                    viewModelRight = viewModel.BaseHero.Clone(true);
                    viewModelCenter = viewModelRight.Clone(true);
                    viewModelCenter.Hero = viewModelRight.Hero.UserHeroClone;
                    viewModelCenter.Hero.Rarity = viewModelCenter.Hero.Rarity.Previous();

                    viewModelLeft = viewModelCenter.Clone(true);
                    viewModelLeft.Hero = viewModelCenter.Hero.UserHeroClone;
                    viewModelLeft.Hero.Rarity = viewModelLeft.Hero.Rarity.Previous();
                }
                else { 
                    viewModelCenter = viewModel.BaseHero.Clone(true);
                    viewModelLeft = viewModelCenter.Clone(true);
                    viewModelLeft.Hero = viewModelLeft.Hero.UserHeroClone;
                    viewModelLeft.Hero.Rarity = viewModelLeft.Hero.Rarity.Previous();
                    viewModelRight = viewModelCenter.Clone(true);
                    viewModelRight.Hero = viewModelRight.Hero.UserHeroClone;
                    viewModelRight.Hero.Rarity = viewModelRight.Hero.Rarity.Next();
                }
            }

            viewModel.LeftHeroView = viewModelLeft;
            viewModel.CenterHeroView = viewModelCenter;
            viewModel.RightHeroView = viewModelRight;
        }
    }

    public void OnLoadHeroCompleted(HeroAnimationViewModel viewModel)
    {
        viewModel.ExecuteOnChangeSkin(viewModel.Hero.SkinByRarity);
    }

    public override void OnShowMaterialRequestRank1(PopupRankUpInfoViewModel viewModel)
    {
        base.OnShowMaterialRequestRank1(viewModel);
        viewModel.MaterialRankup1.Clear();
        // Rank-up step 1 is measured from the left hero's rarity; step 2 below is measured from
        // the center hero's.
        viewModel.MaterialRankup1.AddRange(OnShowMaterial(viewModel, viewModel.LeftHeroView.Hero));
    }

    public override void OnShowMaterialRequestRank2(PopupRankUpInfoViewModel viewModel)
    {
        base.OnShowMaterialRequestRank2(viewModel);
        viewModel.MaterialRankup2.Clear();
        viewModel.MaterialRankup2.AddRange(OnShowMaterial(viewModel, viewModel.CenterHeroView.Hero));
    }

    ModelCollection<MaterialViewModel> OnShowMaterial(PopupRankUpInfoViewModel viewModel,UserHero userHero)
    {
        var materialrankUp1 = new ModelCollection<MaterialViewModel>();
        // A nonzero StrenghthenPattern on the hero is used as is; zero means falling back to the
        // per-type list.
        var patternId = userHero.HeroAttr.StrenghthenPattern;
        if (patternId == 0)
        {
            var list = Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.MaterialPatterns
                .Where(x => x.Type == userHero.MasterHero.Type).ToList();
            // The list is indexed by rarity minus one; e.g. rarity 2 with three patterns for the
            // type picks list[1]. A rarity above the list's count leaves patternId at 0, so an
            // empty collection is returned.
            if (list.Count >= userHero.Rarity.ToInt())
            {
                patternId = list[userHero.Rarity.ToInt() - 1].Pattern;
            }
        }

        if (patternId > 0)
        {
            var pattern = DataService<long, MasterData>.Instance.Get<MasterMaterialPattern>(patternId);
            if (pattern != null)
            {
                var special = 1;
                if (userHero.MasterHero.IsSpecial)
                {
                    // SpecialFactor is floored at 1, so a factor of 0 still requires the base
                    // amount.
                    special = Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor < 1
                        ? 1
                        : Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor;
                }

                for (var i = 0; i < pattern.MaterialList.Count; i++)
                {
                    var item = pattern.MaterialList[i];
                    if (item == null)
                    {
                        continue;
                    }

                    var userMaterial = 0;
                    // A material the user has no record for leaves NumHave at 0 and Material null.
                    var masterMaterialParam = DataService<long, UserData>.Instance.GetAll<UserMaterial>()
                        .FirstOrDefault(x => x.MasterId == item.ItemId);
                    if (masterMaterialParam != null)
                    {
                        userMaterial = masterMaterialParam.Quantity;
                    }

                    var masterMaterial = DataService<long, MasterData>.Instance.Get<MasterMaterial>(item.ItemId);
                    var materialViewModel = this.CreateViewModel<MaterialViewModel>();
                    materialrankUp1.Add(materialViewModel);
                    materialViewModel.Material = masterMaterialParam;
                    materialViewModel.MasterMaterial = masterMaterial;
                    materialViewModel.Material = masterMaterialParam;
                    materialViewModel.NumRequest = item.Number*special;
                    materialViewModel.NumHave = userMaterial;
                    // E.g. 5 required with a special factor of 2 gives NumRequest 10, and owning 8
                    // makes IsValidate false.
                    materialViewModel.IsValidate = userMaterial >= item.Number*special;

                }
            }

        }

        return materialrankUp1;

    }

    public override void ClosePopupCommon(PopupRankUpInfoViewModel viewModel, ClosePopupCommonCommand arg)
    {
        base.ClosePopupCommon(viewModel, arg);
        uFrameKernel.Instance.Publish(new ClosePopupCommand() {ContentType = typeof (PopupRankUpInfoViewModel)});
    }

}
