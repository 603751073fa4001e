/*
 * Builds the equipment list page. Category tabs come from master data, then the user's equips are
 * sorted and added one per frame inside a coroutine, each marked either equipped, with its owner's
 * hero icon, or unlocked. Selecting a tab or an equip updates every IsSelect flag and the matching
 * Current property. Lock and unlock send a request for CurrentEquip and, on success, replace its
 * UserEquip with the service's fresh copy. A reload cancels any load still running and finishes by
 * selecting the first tab.
 */
using System;
using System.Collections;
using System.Linq;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using System.Collections.Generic;

public partial class EquipListController : EquipListControllerBase
{
    public override void ReloadPageEquipList(EquipListViewModel viewModel)
    {
        base.ReloadPageEquipList(viewModel);
        // The previous load is disposed before a new one starts, so two coroutines never fill
        // Equips at the same time.
        Utilities.Dispose(viewModel.ReloadDisposable);
        viewModel.ReloadDisposable = Observable.FromCoroutine(() => LoadEquipBagAsync(viewModel)).Subscribe(
            i =>
            {
            }, () =>
            {
            }
        );
    }

    private IEnumerator LoadEquipBagAsync(EquipListViewModel viewModel)
    {
        // Tabs are built only on the first load, and only index 0 starts selected. Later reloads
        // keep the existing tabs and their subscriptions.
        if (viewModel.Categories.Count == 0)
        {
            var masterCategories = DataService<long, MasterData>.Instance.GetAll<MasterEquipCategory>();
            int l = masterCategories.Count;
            for (int i = 0; i < l; i++)
            {
                MasterEquipCategory category = masterCategories[i];
                EquipCategoryViewModel cateModel = this.CreateViewModel<EquipCategoryViewModel>();
                cateModel.Master = category;
                cateModel.IsSelect = i == 0;
                cateModel.SelectThisEquipCategory.Subscribe((com) =>
                {
                    OnSelectCategory(viewModel, com.Sender as EquipCategoryViewModel);
                });
                viewModel.Categories.Add(cateModel);
                // One item per frame spreads the view model creation over several frames.
                yield return null;
            }
        }

        // One list holds the equips of every tab; the tab shown picks its own from it.
        viewModel.Equips.Clear();
        // A cloned list is taken, so sorting it leaves the service's own order untouched.
        List<UserEquip> allEquips = Service<EquipService>.Instance.GetAllUserEquipsClone();
        allEquips.Sort((x, y) =>
        {
            // the lowest category id shuold be higher priority
            int result = x.Master.Categories.Min().CompareTo(y.Master.Categories.Min());
            if (result == 0)
            {
                var comparer = new EquipViewModel.UserEquipComparer(viewModel.SortDirection);
                result = comparer.CompareUserEquip(x, y);
            }
            return result;
        });
        int count = allEquips.Count;
        for (int i = 0; i < count; i++)
        {
            UserEquip item = allEquips[i];
            int categoryLength = item.Master.Categories.Count;
            // An item with several categories is listed once.
            for (int j = 0; j < categoryLength; j++)
            {
                long categoryId = item.Master.Categories[j];
                // Only category ids that exist as tabs count, so an equip whose categories match
                // no tab gets no entry.
                EquipCategoryViewModel category = viewModel.Categories.FirstOrDefault(x => x.Master.Id == categoryId);
                if (category != null)
                {
                    List<EquipInHeroViewModel> backupList = viewModel.Equips.ToList();
                    UserEquip userEquip = item;
                    // The lookup compares UserEquip by reference, which works because each entry
                    // is built from an item of this same cloned list.
                    EquipInHeroViewModel cache = viewModel.Equips.FirstOrDefault(x => x.UserEquip == userEquip);
                    if (cache != null)
                    {
                        break;
                    }

                    EquipInHeroViewModel equipInCategory = this.CreateViewModel<EquipInHeroViewModel>();
                    if (cache != null)
                    {
                        equipInCategory.UserEquip = cache.UserEquip;
                    }
                    else
                    {
                        equipInCategory.UserEquip = userEquip;
                    }
                    // IsUsed decides the slot type. The owner icon is added only when a hero
                    // holding this equip id is found.
                    equipInCategory.SlotType = equipInCategory.UserEquip.IsUsed ? EquipInHeroType.Equipped : EquipInHeroType.UnLock;
                    if (equipInCategory.SlotType == EquipInHeroType.Equipped)
                    {
                        UserHero owner = Service<HeroService>.Instance.GetHeroByUserEquipId(equipInCategory.UserEquip.Id);
                        if (owner != null)
                        {
                            var ownerVm = this.CreateViewModel<HeroIconViewModel>();
                            ownerVm.Hero = owner;
                            equipInCategory.Hero = ownerVm;
                        }
                    }
                    equipInCategory.SelectEquip.Subscribe((clickEvent) =>
                    {
                        OnSelectEquipInList(viewModel, clickEvent.Sender as EquipInHeroViewModel);
                    });
                    equipInCategory.UserEquip = userEquip;
                    viewModel.Equips.Clear();
                    for (int k = 0; k < backupList.Count; k++)
                    {
                        viewModel.Equips.Add(backupList[k]);
                    }
                    viewModel.Equips.Add(equipInCategory);
                    yield return null;
                }
            }
        }
        // Selecting through the tab's command runs the subscription made above, which in turn
        // calls OnSelectCategory.
        SelectFirstCategory(viewModel);
    }

    public void OnSelectCategory(EquipListViewModel viewModel, EquipCategoryViewModel category)
    {
        foreach (EquipCategoryViewModel cate in viewModel.Categories)
        {
            // Tabs are compared by Master.Id, so only the tab with the chosen id stays selected.
            cate.IsSelect = cate.Master.Id.Equals(category.Master.Id);
        }
        viewModel.CurrentCategory = category;
    }

    public void OnSelectEquipInList(EquipListViewModel viewModel, EquipInHeroViewModel equip)
    {
        foreach (EquipInHeroViewModel each in viewModel.Equips)
        {
            // Equips are compared by reference, so exactly one entry ends up selected.
            each.IsSelect = each == equip;
        }
        viewModel.CurrentEquip = equip;
    }

    public override void ChangeSortDirectionEquipList(EquipListViewModel viewModel, SortDirection arg)
    {
        base.ChangeSortDirectionEquipList(viewModel, arg);
        // Only the stored direction changes here. The list is reordered the next time
        // LoadEquipBagAsync sorts it.
        viewModel.SortDirection = arg;
    }

    public override void LockEquipInList(EquipListViewModel viewModel)
    {
        base.LockEquipInList(viewModel);
        if (viewModel.CurrentEquip != null)
        {
            UserEquip equip = viewModel.CurrentEquip.UserEquip;
            var req = new EquipLockRequest() { equipId = equip.Id };
            // On success the equip is fetched again by id and reassigned so the view reflects the
            // server state, and IsLock is checked to log a mismatch. On failure, the status code
            // is translated into an alert.
            req.Request(() =>
            {
                equip = Service<EquipService>.Instance.GetUserEquipById(equip.Id);
                viewModel.CurrentEquip.UserEquip = equip;
                if (!equip.IsLock)
                {
                    Debug.LogError("EquipLockRequest: something went wrong");
                }
            }, (code) =>
            {
                Publish(new OpenAlertPopupCommand { Content = ApiTranslator.TranslateStatus(code) });
            });

        }
    }

    public override void UnLockEquipInList(EquipListViewModel viewModel)
    {
        base.UnLockEquipInList(viewModel);
        if (viewModel.CurrentEquip != null)
        {
            UserEquip equip = viewModel.CurrentEquip.UserEquip;
            var req = new EquipUnlockRequest() { equipId = equip.Id };
            // This mirrors the lock flow, except that a refreshed equip still reporting IsLock is
            // logged as the mismatch.
            req.Request(() =>
            {
                equip = Service<EquipService>.Instance.GetUserEquipById(equip.Id);
                viewModel.CurrentEquip.UserEquip = equip;
                if (equip.IsLock)
                {
                    Debug.LogError("EquipUnlockRequest: something went wrong");
                }
            }, (code) =>
            {
                Publish(new OpenAlertPopupCommand { Content = ApiTranslator.TranslateStatus(code) });
            });
        }
    }

    private void SelectFirstCategory(EquipListViewModel viewModel)
    {

        // With no tabs nothing is selected, and CurrentCategory stays unchanged.
        if (viewModel.Categories.Count > 0)
        {
            // auto select first category
            viewModel.Categories[0].ExecuteSelectThisEquipCategory();
        }
    }
}
