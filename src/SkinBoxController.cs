/*
 * Drives the skin box screen, a hero box whose list can be replaced by avatar shop offers. When
 * the box model initializes outside the RankUp tutorial, shop master data is turned into
 * placeholder UserHero entries. These are handed to the hero box as its custom list, and a waiting
 * popup opens. OnLoadHeroComplete later narrows the box to heroes with more than one skin and
 * closes that popup. Clicking a hero opens the skin shop screen for custom-list entries or the
 * skin room screen otherwise, and passes the clicked icon and its hero to the new view model.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public partial class SkinBoxController
{
    #region EVENTS
    public override void InitializeSkinBox(SkinBoxViewModel viewModel)
    {
        base.InitializeSkinBox(viewModel);
    }

    public override void OnInitBoxModel(HeroBoxContainerViewModel viewModel)
    {
        base.OnInitBoxModel(viewModel);

        SkinBoxViewModel skinBoxVm = (SkinBoxViewModel)viewModel;
        // The shop list is built only when a hero box exists, and during the RankUp tutorial it is
        // skipped, leaving CustomHeroList untouched.
        if (skinBoxVm.HeroBox != null)
        {
			if(Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.RankUp))
			{
				return;
			}
            UpdateAvatarShopList(skinBoxVm);
        }
    }

    /// <summary>
    /// Rebuilds ListAvatarShopItem from master data and turns each eligible offer into a level 1,
    /// rarity One UserHero for the box's custom list. isRefresh is true only from the
    /// out-of-schedule retry popup, and then it also reloads the box.
    /// </summary>
    private void UpdateAvatarShopList(SkinBoxViewModel viewModel, bool isRefresh = false)
    {
        List<UserHero> avatarShopList = new List<UserHero>();

        if (viewModel.HeroBox == null)
        {
            return;
        }

        // Without shop master data the item list is still cleared, and the box receives an empty
        // custom list.
        MasterHeroAvatarShop masterAvatarShop = DataService<long, MasterData>.Instance.GetOne<MasterHeroAvatarShop>();
        viewModel.ListAvatarShopItem.Clear();
        if (masterAvatarShop != null)
        {
            int totalSale = masterAvatarShop.ListHeroAvatarForSale.Count;
            viewModel.ListAvatarShopItem.Clear();
            for (int i = 0; i < totalSale; i++)
            {
                // Ids that resolve to no item are skipped, so the item list may be shorter than
                // ListHeroAvatarForSale.
                MasterHeroAvatarShopItem shopSaleItem = DataService<long, MasterData>.Instance.Get<MasterHeroAvatarShopItem>(masterAvatarShop.ListHeroAvatarForSale[i]);
                if (shopSaleItem == null)
                {
                    continue;
                }

                viewModel.ListAvatarShopItem.Add(shopSaleItem);
            }

            // Items sort by PriorityForSell, then Priority, then Id, so two items with
            // PriorityForSell 1 and equal Priority put the lower Id first.
            List<MasterHeroAvatarShopItem> listItemSorted = viewModel.ListAvatarShopItem
                .OrderBy(data => data.PriorityForSell)
                .ThenBy(data => data.Priority)
                .ThenBy(data => data.Id).ToList();


            if (listItemSorted != null)
            {
                for (int i = 0; i < listItemSorted.Count; i++)
                {
                    MasterHeroAvatarShopItem shopSaleItem = listItemSorted[i];

                    // Only scheduled offers whose start is still ahead are dropped, for example
                    // FromDate 2000 against a current stamp of 1500. A scheduled offer past its
                    // start but outside its window stays listed and is handled on click.
                    if(shopSaleItem.UseSchedule && !shopSaleItem.IsInTimeForSell  && shopSaleItem.FromDate > TimeHelper.CurrentTimeStamp())
                    {
                        continue;
                    }
                    // Offers without avatars are skipped because the placeholder's skin comes from
                    // the first avatar.
                    if (shopSaleItem.HeroAvatarsForSale.Count <= 0)
                    {
                        continue;
                    }

                    UserHero hero = new UserHero();
                    hero.CurrentSkinId = shopSaleItem.HeroAvatarsForSale[0].AvatarId;
                    hero.customIconShowId = shopSaleItem.HeroIconShow;
                    hero.MasterId = shopSaleItem.HeroId;
                    hero.LimitTimeSell = shopSaleItem.UseSchedule;
                    hero.LimitTimeFromDate = shopSaleItem.FromDate;
                    hero.LimitTimeToDate = shopSaleItem.ToDate;
                    hero.NewInAvatarShop = shopSaleItem.IsNew;
                    hero.Level = 1;
                    hero.Rarity = RarityType.One;
                    avatarShopList.Add(hero);
                    // The item keeps a link to the placeholder hero it produced.
                    shopSaleItem.heroTarget = hero;
                }


            }

            // Set only when shop master data was found, after the list above has been ordered.
            viewModel.HeroBox.IsIgnoreApplySort = true;
        }

        viewModel.HeroBox.CustomHeroList = avatarShopList;        
        // The waiting popup opened here is closed in OnLoadHeroComplete.
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());

        if (isRefresh)
        {
            // In the shop tab the box reloads from the custom list, otherwise through the regular
            // hero load.
            viewModel.HeroBox.isAvatar = viewModel.IsInTabShop;
            if(viewModel.IsInTabShop)
            {                
                viewModel.HeroBox.ExecuteOnLoadHeroFromList();
            }
            else
            {
                viewModel.HeroBox.ExecuteOnLoadHero();
            }
        }
    }
    #endregion
    #region EXTERNAL METHOD
    public override void OpenSkinRoom(SkinBoxViewModel viewModel)
    {
        base.OpenSkinRoom(viewModel);
    }


    public override void OnClickHeroInBox(HeroBoxContainerViewModel viewModel, HeroIconViewModel heroIcon)
    {
        // Hard cast, so the container passed in must be a SkinBoxViewModel.
        SkinBoxViewModel mainViewModel = (SkinBoxViewModel)viewModel;
        if (heroIcon.Hero == null)
        {
            return;
        }

        // Custom-list clicks go to the shop unless the RankUp tutorial is running, in which case
        // they fall through to the skin room.
        if (viewModel.HeroBox.IsUseCustomList && !Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.RankUp))
        {
            // A time-limited offer outside its sale window shows a localized retry popup instead
            // of the shop, and the popup's action rebuilds and reloads the shop list.
            if (heroIcon.Data != null && heroIcon.Data.LimitTimeSell && !heroIcon.Data.IsInTimeForSell)
            {
                uFrameKernel.Instance.Publish(new OpenRetryPopupCommand() { Content = Localize.Get("AvatarShop_OutOfSchedule"),
                    Action = () => { UpdateAvatarShopList(mainViewModel, true); }
                });
                return;
            }

            Publish(new OpenScreenCommand()
            {
                ContentType = typeof(SkinShopViewModel),
                OnCreatedViewModel = (ViewModel vm) =>
                {
                    SkinShopViewModel shopViewModel = vm as SkinShopViewModel;
                    if (shopViewModel != null)
                    {
                        shopViewModel.RefIcon = null;
                        shopViewModel.RefIcon = heroIcon;
                        shopViewModel.UserHero = heroIcon.Hero;
                        // Finds the shop item by hero id plus an avatar matching the placeholder's
                        // CurrentSkinId, which UpdateAvatarShopList took from the item's first
                        // avatar. The first match wins, and shopItem stays unset if none matches.
                        foreach (MasterHeroAvatarShopItem avatarShopItem in mainViewModel.ListAvatarShopItem)
                        {
                            if (avatarShopItem.HeroId == heroIcon.Hero.MasterId && avatarShopItem.HeroAvatarsForSale.FirstOrDefault(x => x.AvatarId == heroIcon.Hero.CurrentSkinId) != null)
                            {
                                shopViewModel.shopItem = avatarShopItem;
                                break;
                            }
                        }
                    }
                }
            });
            return;
        }


        Publish(new OpenScreenCommand()
        {
            ContentType = typeof(SkinRoomViewModel),
            OnCreatedViewModel = (ViewModel vm) =>
            {
                SkinRoomViewModel roomViewModel = vm as SkinRoomViewModel;
                if (roomViewModel != null)
                {
                    roomViewModel.RefIcon = null;
                    roomViewModel.RefIcon = heroIcon;
                    roomViewModel.UserHero = heroIcon.Hero;
                }
            },
            AfterShow = (ViewModel vm) =>
            {
                // The tutorial trigger is set only after the skin room has been shown.
                TutorialTriggers.Set(TutorialTrigger.ShowSkinRoomScreen);
            }
        });
    }

    private void OnLoadMainHeroComplete(SkinBoxViewModel viewModel, HeroAnimationViewModel heroAnimation)
    {
        // Moves the loaded hero animation onto the screen sorting layer at order 0.
        heroAnimation.ExecuteOnChangeLayerRender(new SkeletonLayerOrder() { LayerName = GameDefine.SORTING_LAYER_SCREEN, OrderInLayer = 0 });
    }

    /// <summary>
    /// When run as a coroutine, waits two frames before asking the box to select its default hero.
    /// </summary>
    IEnumerator LoadHeroCompleteAsyn(HeroBoxContainerViewModel viewModel)
    {
        yield return null;
        yield return null;

        viewModel.HeroBox.ExecuteOnSelectDefaultHero();
    }

    #endregion

    #region INTERNAL METHOD
    public override void OnLoadHeroComplete(HeroBoxContainerViewModel viewModel)
    {
        base.OnLoadHeroComplete(viewModel);

        SkinBoxViewModel boxViewModel = (SkinBoxViewModel)viewModel;

        // Resetting first clears earlier conditions, and the custom check then admits only
        // non-null heroes with more than one skin, so a hero whose AllSkins count is 1 fails.
        var sortFilter = boxViewModel.HeroBox.SortFilter;
        sortFilter.OnResetCondition();
        sortFilter.CustomChecker = (hero) => {
            if (hero != null && hero.AllSkins.Count > 1) {
                return true;
            }
            return false;
        };

        boxViewModel.HeroBox.ExecuteOnRefreshHero();


        // Closes the waiting popup opened when the shop list was built.
        uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());

    }
    #endregion
}
